/*
 * Builds a pie for its actor from the pie bundle and the actor's "piedata" object, spins it, and
 * makes it collectible once built. DoInit clears the actor's behaviour, spawn point and scene,
 * then starts building and spinning together. DoGeneratePie places the base prefab, spawns each
 * decoration item at its stored pose, adds a plate, and swaps "Lornevel/" shaders for their
 * "LornevelDS/" counterparts. isGenerated turns true only after the CollectibleItem is added.
 */
using Lornevel;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class GeneratePie : StoryBehaviour {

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
    var pieData = Actor.State.GetObject("piedata");

    // Waiting here means the CollectibleItem is added only once base, decorations and plate all
    // exist.
    yield return StartCoroutine(DoGeneratePie(gameObject, pieData));

    CollectibleItem collect  = gameObject.AddComponent<CollectibleItem>();
    collect.Init(Actor);
    isGenerated = true;
  }

  public static IEnumerator DoGeneratePie(GameObject parent, JSONObject pieData)
  {


    // The download coroutine runs on the GameController singleton, so its lifetime is not tied to
    // this object; the yield waits for the bundle.
    yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(PieController.PieAssetbundlePath));
    AssetBundle bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(PieController.PieAssetbundlePath);

    string pieBaseName = pieData.GetString("id");
    var pieBase = bundle.LoadAsset(pieBaseName, typeof(GameObject)) as GameObject;
    GameObject copy = (GameObject) MonoBehaviour.Instantiate(pieBase);

    copy.transform.parent = parent.transform;
    copy.transform.localPosition = Vector3.zero;

    // The "r" rotation applies only to the base; decorations and the plate are not children of the
    // base and do not take it.
    copy.transform.localRotation = JQFromString(pieData.GetString("r"));

    JSONArray decoCollections = pieData.GetArray("deco");

    for (int i = 0; i < decoCollections.Length; i++)
    {

      string decoIdString = decoCollections[i].Obj.GetString("id");

      // Each deco entry names one asset, and each entry in its "items" array spawns a separate
      // instance of that asset.
      var decoItemCollections = decoCollections[i].Obj.GetArray("items");

      for (int j = 0; j < decoItemCollections.Length; j++)
      {

        var pieBaseDeco = bundle.LoadAsset(decoIdString, typeof(GameObject)) as GameObject;

        Vector3 pos = JV3FromString(decoItemCollections[j].Obj.GetString("p"));
        Quaternion rot = JQFromString(decoItemCollections[j].Obj.GetString("r"));
        var pieBaseDecoItem = MonoBehaviour.Instantiate(pieBaseDeco);

        // Items are parented to the parent, not the base copy, so "p" and "r" are local to the
        // parent.
        pieBaseDecoItem.transform.parent = parent.transform;

        pieBaseDecoItem.transform.localPosition = pos;
        pieBaseDecoItem.transform.localRotation = rot;

      }
    }

    GameObject plate = bundle.LoadAsset("Plate", typeof(GameObject)) as GameObject;

    GameObject plateInstance = (GameObject) MonoBehaviour.Instantiate(plate);

    plateInstance.transform.parent = parent.transform;
    plateInstance.transform.localPosition = Vector3.zero;
    // The plate sits at the parent's origin with no rotation, whatever the base's "r" says.
    plateInstance.transform.localRotation = Quaternion.identity;

    // Apply proper shader for the renderer in DS
    foreach (var material in parent.GetMaterialsInAllChildren ()) {
      // "Unlit-Main" is checked first, so those materials keep their shader even if the name also
      // contains "Lornevel/".
      if (material.shader.name.Contains ("Unlit-Main"))
        continue;
      if (material.shader.name.Contains ("Lornevel/")) {
        // Swaps the shader for its "LornevelDS/" counterpart by name. This relies on a shader with
        // that name existing.
        material.shader = Shader.Find (material.shader.name.Replace ("Lornevel/", "LornevelDS/"));
      }
    }
  }

  private static Vector3 JV3FromString(string input)
  {
    var elements = input.Split(new[] { '*' }).Select(float.Parse).ToArray();
    // Splits on '*' into x, y, z; "1*0.5*-2" gives (1, 0.5, -2), and fewer than three parts
    // throws.
    return new Vector3(elements[0], elements[1], elements[2]);
  }

  private static Quaternion JQFromString(string input)
  {
    var elements = input.Split(new[] { '*' }).Select(float.Parse).ToArray();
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
