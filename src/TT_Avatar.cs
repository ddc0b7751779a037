using System.Collections;
using Lornevel;
using Lornevel.Networking;
using UnityEngine;

/// <summary>
/// The player's own hero in the time-thief battle. It wears the player's avatar, which it loads
/// on start; the game waits for AvatarIsLoaded before it can begin.
/// </summary>
public class TT_Avatar : TT_Hero
{
    public RuntimeAnimatorController animatorController;

    public bool AvatarIsLoaded { get; private set; }

    private IEnumerator Start()
    {
        while (!ProfileMan.HasProfile)
        {
            yield return null;
        }
        if (!ProfileMan.Instance.Profile.HasAvatarInfo)
        {
            ProfileMan.Instance.Profile.UpdateAvatar();
        }
        while (!ProfileMan.Instance.Profile.HasAvatarInfo)
        {
            yield return null;
        }
        yield return StartCoroutine(GameController.Instance.PlayerCreator.LoadActiveConfig(true));

        GameObject model = GameController.Instance.PlayerCreator.CreatePlayerModel();
        model.transform.SetParent(transform, false);
        _animator = model.GetComponent<Animator>();
        if (_animator != null && animatorController != null)
        {
            _animator.runtimeAnimatorController = animatorController;
            _animator.applyRootMotion = false;
        }
        AvatarIsLoaded = true;
    }
}
