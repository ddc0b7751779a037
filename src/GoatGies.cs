/*
 * Applies a goat's skin from its actor state. SetSkin writes the skin string into that state,
 * saves it through a StateSaveRequest and then has the SkinChanger refresh from the state. The
 * goatee and particle objects are toggled directly.
 */
using Lornevel.Story;
using UnityEngine;

public class GoatGies : MonoBehaviour
{
    public GameObject goatee;
    public GameObject particle;
    private SkinChanger skinChanger;
    private ActorInfo actorInfo;
    private Actor actor;

    void Start()
    {
        GetComponents();
        SetSkin(actor.State.GetString(SkinChanger.SkinProperty));
    }

    private void GetComponents()
    {
        skinChanger = GetComponent<SkinChanger>();
        actorInfo = GetComponent<ActorInfo>();
        actor = actorInfo.Actor;
    }

    public void SetSkin(string skin)
    {
        StateSaveRequest request = new StateSaveRequest();
        // The components are fetched again so SetSkin works even when called before Start has
        // cached them.
        GetComponents();
        actor.State.SetString(SkinChanger.SkinProperty, skin);
        request.Add(actor.State);
        request.Execute();
        skinChanger.UpdateSkinFromState();
    }

    public void SetGoatee(bool e)
    {
        goatee.SetActive(e);
    }
    
    public void ShowParticles(bool e)
    {
        particle.SetActive(e);
    }
}
