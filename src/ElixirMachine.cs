/*
 * Drives the elixir machine's effects through methods with simple int arguments: it plays a
 * particle system by index, shows the flame for state 1, sets Animator triggers and plays the
 * ingredient clip. The static GotAllElixirIngredients reads the recipe actor's actorchecklist
 * object and needs every listed ingredient's complete value to equal 1.
 */
using UnityEngine;
using Lornevel;
using Lornevel.Story;

public class ElixirMachine : MonoBehaviour
{
    public static readonly float IngredientProcessTime = 14f;

    public ParticleSystem[] systems;
    public GameObject flame;

    public AudioClip ingredientAudio;

    public void FireParticleSystem(int i)
    {
        systems[i].Play();
    }

    public void EnableFlame(int state)
    {
        // Any value other than 1, such as 0 or 2, hides the flame.
        flame.SetActive(state == 1 ? true : false);
    }

    public void IngredientAddedAudio()
    {
        AudioSource source = GetComponent<AudioSource>();

        if(source == null)
            source = gameObject.AddComponent<AudioSource>();

        // A clip that is already playing is not restarted, so rapid calls give a single sound.
        if (source.isPlaying)
        {
            return;
        }

        SoundEffect effect = GetComponent<SoundEffect>();

        if (effect == null)
            gameObject.AddComponent<SoundEffect>();

        source.clip = ingredientAudio;
        source.Play();
    }

    public void TriggerAddIngredient()
    {
        GetComponent<Animator>().SetTrigger("Ingredient");
    }

    public void SetBrewing()
    {
        GetComponent<Animator>().SetTrigger("Cooking");
    }

    public static bool GotAllElixirIngredients()
    {
        Actor elixirDialog = GameController.Story.ActorMan.FindActorByObjectId(ActorId.LifeElixirRecipe);
        JSONObject checklist = elixirDialog.State.GetObject("actorchecklist");
        JSONObject actorItems = checklist.GetObject("actor");
        JSONObject otherItems = checklist.GetObject("other");

        return HasElixirIngredient(actorItems, ActorId.ElfDust)
            && HasElixirIngredient(actorItems, ActorId.ForgetMeNot)
            && HasElixirIngredient(actorItems, ActorId.FourLeafClover)
            && HasElixirIngredient(actorItems, ActorId.MagentaMushroom)
            && HasElixirIngredient(actorItems, ActorId.ReasonLeaves)
            && HasElixirIngredient(actorItems, ActorId.SilverParticles)
            && HasElixirIngredient(actorItems, ActorId.ElfDust)
            && HasElixirIngredient(otherItems, "squirrelbread");
    }

    private static bool HasElixirIngredient(JSONObject list, ActorId ingredient)
    {
        // The ActorId's integer value, written as a string, is the key in the actor list, so an id
        // of 12 is read under the key "12".
        return list.GetObject(((int)ingredient).ToString()).GetNumber("complete") == 1;
    }

    private static bool HasElixirIngredient(JSONObject list, string ingredient)
    {
        return list.GetObject(ingredient).GetNumber("complete") == 1;
    }
}
