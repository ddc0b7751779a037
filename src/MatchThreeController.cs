/*
 * Runs one round of the match-three game. StartGame loads or creates the round's MatchThreeParams,
 * resets the score and platform, grows the gate and castle and, in challenge mode, shows the
 * target. IncreaseScore adds to the stored score and tweens the displayed number toward it through
 * UpdateGUIScore, and Update writes that number into the label each frame. Clearing alive makes
 * Update call EndGame, which frees the children, hides this object, lifts the platform and hands
 * the parameters to the common panel.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Lornevel;
using Lornevel.Loca;

/// <summary>
/// This is for check win and lose and so on.
/// </summary>
public class MatchThreeController : MonoBehaviour
{
    public static MatchThreeController Instance { get; private set; }

    /// <summary>
    /// Without loaded parameters the game counts as not in challenge mode.
    /// </summary>
    public bool ChallengeMode
    {
        get
        {
            return _gameParams != null ? _gameParams.ChallengeMode : false;
        }
    }

    public GameObject PushPlatform;
    public GameObject commonPanelObj;
    public GameObject gate, castle;
    public float targetGateScale = 2.16123f;
    public bool alive = true;

    /// <summary>
    /// This is saved only on the first StartGame, so every restart returns the platform to where it
    /// stood at that first start.
    /// </summary>
    private Vector3 initialPushPlatformTransf;
    private bool pushPlatformPositionSaved;
    /// <summary>
    /// uiscore is the displayed score, and it lags behind _gameParams.Score while the one-second
    /// tween runs.
    /// </summary>
    private int uiscore;
    public Text scorelabel, targetLabel;
    private bool congratulated;
    private MatchThreeParams _gameParams;
    private CommonPanelController commonPanel;

    private void DisableTargetLabel()
    {
        targetLabel.gameObject.SetActive(false);
    }

    private void enableUI()
    {
        scorelabel.gameObject.SetActive(true);
    }

    void Update()
    {
        // EndGame deactivates this object, which stops Update, so EndGame is not repeated every
        // frame.
        if (alive == false)
        {
            this.EndGame();
        }

        scorelabel.text = "score: " + uiscore;
    }

    private void UpdateGUIScore(float newvalue)
    {
        uiscore = (int)newvalue;
    }

    public void IncreaseScore(int amount)
    {
        _gameParams.Score += amount;
        // The tween starts from the number currently shown, so an increase during a running tween
        // carries on from there to the new total.
        iTween.ValueTo(gameObject, iTween.Hash("from", (float)uiscore, "to", (float)_gameParams.Score, "time", 1f, "onupdate", "UpdateGUIScore", "onupdatetarget",gameObject));
        // The target must be exceeded, not met: with a target of 500, a score of 500 shows nothing
        // and 510 shows the message, only once per object.
        if (ChallengeMode && !congratulated && _gameParams.TargetScore < _gameParams.Score)
        {
            congratulated = true;
            string tekst = TextLocalization.Get("MatchThree_WellDone");
            targetLabel.gameObject.SetActive(true);
            targetLabel.text = tekst;
            targetLabel.GetComponent<CanvasRenderer>().SetAlpha(1f);
            // The message stays fully visible for 5 seconds, fades over 2 through
            // UpdateTargetLabel and is then hidden by DisableTargetLabel.
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 2f, "delay", 5f, "onupdate", "UpdateTargetLabel", "oncomplete", "DisableTargetLabel"));
        }
    }

    public void EndGame()
    {
        // The children are copied to a list first because detaching them while iterating the
        // transform would change the set being enumerated.
        List<Transform> children = transform.Cast<Transform>().ToList();

        foreach (var child in children)
        {
            child.parent = null;

            // Every child must carry MatchThree_Zlock, or this line throws.
            child.gameObject.GetComponent<MatchThree_Zlock>().fixpos = false;
        }
        gameObject.SetActive(false);
        iTween.MoveTo(PushPlatform, new Vector3(PushPlatform.transform.position.x, PushPlatform.transform.position.y + 5f, PushPlatform.transform.position.z), 5);
        // Scores are flagged for reporting only outside challenge mode.
        _gameParams.ReportToAPI = !ChallengeMode;
        commonPanel.GameOver();
    }

    private void StartGame()
    {
        Instance = this;
        // A scene that passes no MatchThreeParams gets a fresh default instance, so _gameParams is
        // never null after this point.
        _gameParams = GameController.Instance.GetSceneParam() as MatchThreeParams;
        if (_gameParams == null)
        {
            _gameParams = ScriptableObject.CreateInstance<MatchThreeParams>();
        }
        commonPanel = commonPanelObj.GetComponent<CommonPanelController>();
        commonPanel.EndGameSceneParams = _gameParams;
        scorelabel.gameObject.SetActive(false);
        if (!pushPlatformPositionSaved)
        {
            initialPushPlatformTransf = PushPlatform.transform.position;
            pushPlatformPositionSaved = true;
        }
        _gameParams.Score = 0;
        iTween.ValueTo(gameObject, iTween.Hash("from", (float)uiscore, "to", (float)_gameParams.Score, "time", 1f, "onupdate", "UpdateGUIScore", "onupdatetarget", gameObject));
        if (alive == false)
        {
            alive = true;

            // A platform tween left running by EndGame is removed before the platform is put back,
            // so the tween cannot keep moving it.
            if (PushPlatform.GetComponent<iTween>() != null)
            {
                Destroy(PushPlatform.GetComponent<iTween>());
            }

            PushPlatform.transform.position = initialPushPlatformTransf;
        }
        iTween.ScaleTo(gate, iTween.Hash("scale", new Vector3(targetGateScale, targetGateScale, targetGateScale), "easetype", "easeInQuad", "time", 2f));
        iTween.ScaleTo(castle, iTween.Hash("scale", new Vector3(targetGateScale, targetGateScale, targetGateScale), "easetype", "easeInQuad", "time", 2f));
        // The score label appears after the same 2 seconds that the gate and castle take to scale.
        Invoke("enableUI", 2f);
        if (ChallengeMode)
        {
            string tekst = string.Format(TextLocalization.Get("MatchThree_Target"), _gameParams.TargetScore);
            targetLabel.gameObject.SetActive(true);
            targetLabel.text = tekst;
            targetLabel.GetComponent<CanvasRenderer>().SetAlpha(1f);
            iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", 2f, "delay", 3.125f, "onupdate", "UpdateTargetLabel", "oncomplete", "DisableTargetLabel"));
        }
    }

    private void UpdateTargetLabel(float alpha)
    {
        targetLabel.GetComponent<CanvasRenderer>().SetAlpha(alpha);
    }

    private void OnDestroy()
    {
        Instance = null;
    }
}
