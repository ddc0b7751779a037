/*
 * Gates a maze door on a key. SetKey records the key, removes the key object and fires
 * keyGetCallback. When the player enters the trigger without the key, the door marks itself
 * Discovered, shows the player a key-needed balloon unless one is already showing, and plays the
 * closed animation. With the key, it plays the open animation, fires openDoorCallback, disables
 * every child BoxCollider and applies the GraphUpdateScene so pathfinding reflects the change.
 */
using UnityEngine;
using Pathfinding;
using System;
using Lornevel;

[RequireComponent(typeof(GraphUpdateScene))]
public class SecretiaDoorController : MonoBehaviour
{
    public GameObject key;
    public AnimationClip openAnimation;
    public AnimationClip idleAnimation;
    public AnimationClip closedAnimation;

    public Action keyGetCallback;
    public Action openDoorCallback;

    public bool Discovered { get; private set; }
    public bool Opened { get; private set; }

    private bool _hasKey = false;

    public Animation doorAnimation;
    private GraphUpdateScene _graphUpdateScene;

    /// <summary>
    /// Builds a gendered line key from the player avatar, for example
    /// oneliner_MaleAvatar_INeedAKey.
    /// </summary>
    private string closedMessage => $"oneliner_{(MonoSingleton<GameController>.Instance.PlayerCreator.IsMale ? "Male" : "Female")}Avatar_INeedAKey";

    void Start()
    {
        doorAnimation.Play(this.idleAnimation.name);
        this._graphUpdateScene = GetComponent<GraphUpdateScene>();
    }

    public void SetKey()
    {
        this._hasKey = true;
        GameObject.Destroy(this.key);

        if(this.keyGetCallback != null)
        {
            this.keyGetCallback();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject != MonoSingleton<GameController>.Instance.Player)
            return;

        if (this._hasKey)
        {
            this.Opened = true;
            doorAnimation.Play(this.openAnimation.name);

            if (this.openDoorCallback != null)
            {
                this.openDoorCallback();
            }

            // Collider and graph updates happen only on opening, and the graph update is applied
            // after the colliders are off.
            BoxCollider[] colliders = gameObject.GetComponentsInChildren<BoxCollider>();

            foreach(BoxCollider coll in colliders)
            {
                coll.enabled = false;
            }

            this._graphUpdateScene.Apply();
        }
        else
        {
            this.Discovered = true;

            if (!UGUIBalloonController.HasBalloon(MonoSingleton<GameController>.Instance.Player))
            {
                BalloonParams parameters = new BalloonParams(MonoSingleton<GameController>.Instance.Player, closedMessage, GlobalNames.PlayerBalloonAnchor);
                MonoSingleton<UIController>.Instance.ShowOnelinerBalloon(parameters);
            }

            doorAnimation.Play(this.closedAnimation.name);
        }
    }
}
