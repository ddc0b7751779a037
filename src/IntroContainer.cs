using UnityEngine;

/// <summary>
/// The intro shown before a mini-game starts; its animator hides it when play begins.
/// </summary>
public class IntroContainer : MonoBehaviour
{
    private Animator _animator;

    public Animator Animator
    {
        get
        {
            if (_animator == null)
            {
                _animator = GetComponentInChildren<Animator>();
            }
            return _animator;
        }
    }
}
