/*
 * Settings asset for a match-three round, holding the challenge flag and the target score.
 * MatchThreeController reads these to show the target, to decide when to congratulate and to
 * decide whether to report.
 */
using UnityEngine;
using System.Xml.Serialization;
using Lornevel;

[CreateAssetMenu(menuName = "Minigame Params/Match Three Params")]
public class MatchThreeParams : GameParams
{
    [SerializeField] private bool _challengeMode;
    [SerializeField] private int _targetScore;

    public bool ChallengeMode
    {
        get
        {
            return _challengeMode;
        }
        set
        {
            _challengeMode = value;
        }
    }

    public int TargetScore
    {
        get
        {
            return _targetScore;
        }
        set
        {
            _targetScore = value;
        }
    }
}
