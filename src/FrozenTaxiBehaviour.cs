/*
 * Freezes the animators, sounds, rotators and particle emitters under this object while a
 * time-freeze quest is open, and brings them back when it closes. Start waits for the story state
 * and checks IsFrozen. If the object is frozen, it calls Freeze and subscribes to quest
 * completions. Each completion rechecks IsFrozen; once it turns false, the handler unsubscribes
 * and calls UnFreeze. Freeze fills the five collections and UnFreeze reads them back, so UnFreeze
 * only touches components that Freeze captured.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class FrozenTaxiBehaviour : MonoBehaviour
{
    Dictionary<Animator, float> _animatorChangeMapping = new Dictionary<Animator, float>();
    List<SoundEffect> _soundEffects = new List<SoundEffect>();
    Dictionary<AnimSoundEventHandler, float> _animSoundEvtHandlerMapping = new Dictionary<AnimSoundEventHandler, float>();
    List<AutoRotateObjectLocal> _autoRotateObjects = new List<AutoRotateObjectLocal>();
    List<ParticleSystem> _particleSystems = new List<ParticleSystem>();

    /// <summary>
    /// In the PlanetapieJangwa scene the object stays frozen until the thermos quest is completed;
    /// in any other scene it depends on the time-thief quest instead.
    /// </summary>
    bool IsFrozen {
        get {
            var qm = GameController.Story.QuestMan;
            return (Lornevel.MonoSingleton<GameController>.Instance.CurrentScene == GlobalNames.PlanetapieJangwa
                ? !qm.IsCompleted(QuestId.PA2_DismantleTimeThermosOne)
                : !qm.IsCompleted(QuestId.PA4_DismantleTimeThiefTwo)
            );
        }
    }
    
    IEnumerator Start()
    {
        // IsFrozen reads QuestMan, so the check waits one frame at a time until the story state is
        // loaded.
        while (!GameController.Story.IsStoryStateLoaded)
        {
            yield return null;
        }

        if (IsFrozen)
        {
            Freeze();
            Messenger.AddListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
        }
    }

    void OnDestroy ()
    {
        Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
    }

    void OnQuestCompleted (QuestMessageArgs args)
    {
        // This runs for every completed quest, not just the relevant one, so it rechecks the
        // condition; unsubscribing first makes UnFreeze run only once.
        if (!IsFrozen)
        {
            Messenger.RemoveListener<QuestMessageArgs>(Messages.QuestCompleted, OnQuestCompleted);
            UnFreeze();
        }
    }

    void Freeze ()
    {
        // GetComponentsInChildren skips inactive children by default, so objects that are inactive
        // at freeze time are left running. Freeze must run at most once, because Dictionary.Add
        // throws on an animator it already holds.
        foreach (Animator anim in GetComponentsInChildren<Animator>())
        {
            _animatorChangeMapping.Add(anim, anim.speed);
            anim.speed = 0;
        }

        foreach (SoundEffect sfx in GetComponentsInChildren<SoundEffect>())
        {
            _soundEffects.Add(sfx);
            sfx.DisableAllSources();
        }

        foreach (AnimSoundEventHandler anim_sfx in GetComponentsInChildren<AnimSoundEventHandler>())
        {
            _animSoundEvtHandlerMapping.Add(anim_sfx, anim_sfx.maxVolume);
            anim_sfx.maxVolume = 0;
        }

        foreach (AutoRotateObjectLocal rotator in GetComponentsInChildren<AutoRotateObjectLocal>())
        {
            _autoRotateObjects.Add(rotator);
            rotator.enabled = false;
        }

        foreach (ParticleSystem ps in GetComponentsInChildren<ParticleSystem>())
        {
            _particleSystems.Add(ps);
            ParticleSystem.EmissionModule emission = ps.emission;
            emission.enabled = false;
        }
    }

    void UnFreeze ()
    {
        foreach (KeyValuePair<Animator, float> pair in _animatorChangeMapping)
        {
            pair.Key.speed = pair.Value;
        }

        foreach (SoundEffect sfx in _soundEffects)
        {
            sfx.EnableAllSources();
        }

        foreach (KeyValuePair<AnimSoundEventHandler, float> pair in _animSoundEvtHandlerMapping)
        {
            pair.Key.maxVolume = pair.Value;
        }

        foreach (AutoRotateObjectLocal rotator in _autoRotateObjects)
        {
            rotator.enabled = true;
        }

        foreach (ParticleSystem ps in _particleSystems)
        {
            ParticleSystem.EmissionModule emission = ps.emission;
            emission.enabled = true;
        }
    }
}
