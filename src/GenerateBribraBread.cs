/*
 * Builds a bread model for its actor from a bundled prefab and the actor's "bribrabreaddata"
 * object, spins it, and makes it collectible once built. DoInit clears the actor's behaviour,
 * spawn point and scene, then starts the build and spin coroutines side by side, so spinning
 * starts before the model exists. isGenerated stays false until the CollectibleItem has been
 * added.
 */
using Lornevel;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class GenerateBribraBread : StoryBehaviour {

  public bool isGenerated;
  private static readonly float rotateSpeed = 10;
  protected override void DoInit()
  {

    Actor.State.CurrentBehaviour = "";
    Actor.State.SpawnPoint = "";
    Actor.State.CurrentScene = "";
    isGenerated = false;
    StartCoroutine(InstantiateBribraBread());
    StartCoroutine(RotateBribraBread());
  }

  private IEnumerator InstantiateBribraBread()
  {
    var bribraBreadData = Actor.State.GetObject("bribrabreaddata");

    // Waiting here means the CollectibleItem is added only after the model and its decorations are
    // in place.
    yield return StartCoroutine(DoGenerateBribraBread(gameObject, bribraBreadData));

    CollectibleItem collect  = gameObject.AddComponent<CollectibleItem>();
    collect.Init(Actor);
    isGenerated = true;
  }

  public static IEnumerator DoGenerateBribraBread(GameObject parent, JSONObject bribrabreadData)
  {


    // The download runs as a coroutine on the GameController singleton, so its lifetime is not
    // tied to the parent object; the yield still waits for it to finish.
    yield return MonoSingleton<GameController>.Instance.StartCoroutine(MonoSingleton<AssetBundleManager>.Instance.DownloadAssetBundle(BribraBreadController.BribraBreadAssetbundlePath));
    AssetBundle bundle = MonoSingleton<AssetBundleManager>.Instance.GetAssetBundle(BribraBreadController.BribraBreadAssetbundlePath);

    string bribraBreadBaseName = bribrabreadData.GetString("id");
    var bribrabreadBase = bundle.LoadAsset(bribraBreadBaseName, typeof(GameObject)) as GameObject;
    GameObject copy = (GameObject) MonoBehaviour.Instantiate(bribrabreadBase);

    copy.transform.parent = parent.transform;
    copy.transform.localPosition = Vector3.zero;

    copy.transform.localRotation = JQFromString(bribrabreadData.GetString("r"));

    // Instantiate appends "(Clone)" to the copy's name, so this finds the child named like the
    // prefab itself, and decorations are looked up under that child.
    GameObject child = copy.FindChild(copy.name.Replace("(Clone)", ""));

    JSONArray decoCollections = bribrabreadData.GetArray("deco");
    foreach (JSONValue deco in decoCollections)
    {
      var decoCollection = deco.Obj;
      string decoIdString = decoCollection.GetString("id");
      GameObject decoObj = child.FindChild(decoIdString);

      if (decoObj == null)
      {
        continue;
      }

      decoObj.SetActive(true);

      if (decoObj.GetComponent<MeshRenderer>() != null)
      {
        decoObj.GetComponent<MeshRenderer>().enabled = true;
      }
    }

  }

  private static Vector3 JV3FromString(string input)
  {
    var elements = input.Split(new[] { '*' }).Select(float.Parse).ToArray();
    return new Vector3(elements[0], elements[1], elements[2]);
  }

  private static Quaternion JQFromString(string input)
  {
    // Splits on '*' and parses four floats as x, y, z, w; "0*0.7071*0*0.7071" gives a quarter turn
    // about Y, and fewer than four parts throws.
    var elements = input.Split(new[] { '*' }).Select(float.Parse).ToArray();
    return new Quaternion(elements[0], elements[1], elements[2], elements[3]);
  }

  private IEnumerator RotateBribraBread()
  {
    while (gameObject.activeInHierarchy)
    {
      // Turns by rotateSpeed, 10 degrees per second, about the local Y axis; the loop ends once
      // the object is inactive in the hierarchy.
      transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
      yield return null;
    }

  }


  private void ItemCollected()
  {
    Destroy(this);
  }
}
