/*
 * Builds a cocktail model for its actor from the drinks bundle and the actor's "cocktaildata"
 * object, spins it, and makes it collectible once built. DoInit clears the actor's behaviour,
 * spawn point and scene, then starts building and spinning together. DoGenerateCocktail waits for
 * the bundle, places the chosen prefab under the parent, turns on the named particle and
 * decoration children, and tints the glass with three colors. isGenerated becomes true only after
 * the CollectibleItem is added.
 */
using Lornevel;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class GenerateCocktail : StoryBehaviour {

  public bool isGenerated;
  private static readonly float rotateSpeed = 10;
  protected override void DoInit()
  {

    Actor.State.CurrentBehaviour = "";
    Actor.State.SpawnPoint = "";
    Actor.State.CurrentScene = "";
    isGenerated = false;
    StartCoroutine(InstantiatePie());
    StartCoroutine(RotatePie());
  }

  private IEnumerator InstantiatePie()
  {
    var cocktailData = Actor.State.GetObject("cocktaildata");

    // Waiting here means the item can only be collected after the model is fully built and
    // colored.
    yield return StartCoroutine(DoGenerateCocktail (gameObject, cocktailData));

    CollectibleItem collect  = gameObject.AddComponent<CollectibleItem>();
    collect.Init(Actor);
    isGenerated = true;
  }

  public static IEnumerator DoGenerateCocktail(GameObject parent, JSONObject cocktailData)
  {


    // The download coroutine runs on the GameController singleton, so its lifetime is not tied to
    // this object; the yield waits until the bundle is available.
    yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(DrinksController.DrinksAssetbundlePath));
    AssetBundle bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(DrinksController.DrinksAssetbundlePath);

    string cocktailBaseName = cocktailData.GetString("id");

    var cocktailBase = bundle.LoadAsset(cocktailBaseName, typeof(GameObject)) as GameObject;

    GameObject copy = (GameObject) MonoBehaviour.Instantiate(cocktailBase);

    copy.transform.parent = parent.transform;
    copy.transform.localPosition = Vector3.zero;

    copy.transform.localRotation = JQFromString(cocktailData.GetString("r"));

    // The particle child is turned on only when the data names one and the copy has a child by
    // that name.
    if (cocktailData.GetString("particles") != null)
    {
      GameObject particles = copy.FindChild(cocktailData.GetString("particles"));
      if (particles != null) particles.SetActive(true);
    }

    JSONArray decoCollections = cocktailData.GetArray("deco");

    for (int i = 0; i < decoCollections.Length; i++)
    {
      var decoCollection = decoCollections[i].Obj;

      string decoIdString = decoCollection.GetString("id");
      // Decoration ids are searched from the copy root, and ids with no matching child are
      // skipped.
      GameObject decoObj = copy.FindChild(decoIdString);

      if (decoObj != null)
      {
        decoObj.SetActive(true);

        if (decoObj.GetComponent<MeshRenderer>() != null)
        {
          decoObj.GetComponent<MeshRenderer>().enabled = true;
        }
      }
    }

    JSONArray colors = cocktailData.GetArray("colors");
    //We now go for the colors
    for (int i = 0; i < 3; i++)
    {
      // The loop reads exactly three entries, so "colors" must hold at least three; entry i fills
      // the property _Color1, _Color2 or _Color3.
      var color = colors[i].Obj;

      // Each channel is stored as a separate string and parsed on its own with float.Parse.
      Color col1 = new UnityEngine.Color(float.Parse(color.GetString("r")), float.Parse(color.GetString("g")), float.Parse(color.GetString("b")), float.Parse(color.GetString("a")));
      string glassName = "glass" + cocktailBase.ToString().ElementAt(17); //Each cap/glass combination has a name like 'glassA'. For instance "cocktail01glassA". With this we obtain the "A" of glass.
      string colorN = "_Color" + (i + 1);
      GameObject cocktailGlass = copy.FindChild(glassName);
      // Reading Renderer.material gives this renderer its own material instance, so the tint does
      // not reach other cocktails using the same asset.
      cocktailGlass.GetComponent<Renderer>().material.SetColor(colorN, col1);

    }
  }

  private static Vector3 JV3FromString(string input)
  {
    var elements = input.Split(new[] { '*' }).Select(float.Parse).ToArray();
    return new Vector3(elements[0], elements[1], elements[2]);
  }

  private static Quaternion JQFromString(string input)
  {
    var elements = input.Split(new[] { '*' }).Select(float.Parse).ToArray();
    // Splits on '*' into x, y, z, w; "0*0*0*1" gives no rotation, and fewer than four parts
    // throws.
    return new Quaternion(elements[0], elements[1], elements[2], elements[3]);
  }

  private IEnumerator RotatePie()
  {
    while (gameObject.activeInHierarchy)
    {
      // Spins 10 degrees per second about local Y until the object is no longer active in the
      // hierarchy.
      transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
      yield return null;
    }

  }


  private void ItemCollected()
  {
    Destroy(this);
  }
}
