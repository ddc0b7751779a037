/*
 * Builds a pie display from the "piedata" object in the actor's state, using Bundle filled by
 * WidgetDisplay.LoadAssets. The base prefab named by "id" goes at the clone's origin with rotation
 * "r", and each decoration placement is spawned from the bundle. A "Plate" prefab is placed at the
 * origin with no rotation.
 */
using UnityEngine;

public class PieDisplay : ActorDisplay
{
    protected override string AssetBundlePath { get { return PieController.PieAssetbundlePath; } }

    public override bool CanGenerateIcon { get { return Actor.State.HasValue("piedata"); } }

    public override WidgetDisplay CreateInstance()
    {
        var r = base.CreateInstance();

        var value = Actor.State.GetObject("piedata");
        var kind = value.GetString("id");

        var baseObj = Bundle.LoadAsset(kind, typeof(GameObject)) as GameObject;
        var representation = Instantiate(baseObj);
        representation.transform.parent = r.transform;
        representation.transform.localPosition = Vector3.zero;
        representation.transform.localRotation = representation.transform.localRotation = value.GetString("r").JStringToQ();

        // Each "deco" entry names a prefab in "id" and lists placements in "items", each with a
        // position string "p" and a rotation string "r"; two placements of one id spawn two
        // copies.
        var decorations = value.GetArray("deco");
        for (int i = 0; i < decorations.Length; i++)
        {
            var item = decorations[i].Obj;
            var nuID = item.GetString("id");
            var objs = item.GetArray("items");
            for (int j = 0; j < objs.Length; j++)
            {
                var prefab = Bundle.LoadAsset(nuID, typeof(GameObject)) as GameObject;
                if (prefab != null)
                {
                    var nuPos = objs[j].Obj.GetString("p").JStringToV3();
                    var nuRot = objs[j].Obj.GetString("r").JStringToQ();
                    var t = Instantiate(prefab);
                    t.transform.parent = r.transform;
                    t.transform.localPosition = nuPos;
                    t.transform.localRotation = nuRot;
                }
                else
                {
                    // A missing prefab is logged once per placement, and the rest of the pie still
                    // builds.
                    Debug.LogError("Failed to find " + nuID);
                }
            }
        }

        //BOARD SETUP
        var frisbee = Bundle.LoadAsset("Plate", typeof(GameObject)) as GameObject;

        var frisbeeObj = Instantiate(frisbee);
        frisbeeObj.transform.parent = r.transform;
        frisbeeObj.transform.localPosition = Vector3.zero;
        frisbeeObj.transform.localRotation = Quaternion.identity;
        return r;
    }
}
