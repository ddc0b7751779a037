/*
 * Builds a bread display from the "bribrabreaddata" object in the actor's state. Its bundle path
 * makes WidgetDisplay.LoadAssets fill Bundle, which CreateInstance needs. The prefab named by "id"
 * is placed 0.2 lower under the clone and rotated from "r", and each decoration listed in "deco"
 * is switched on.
 */
using UnityEngine;

public class BribraBreadDisplay : ActorDisplay
{
    protected override string AssetBundlePath { get { return BribraBreadController.BribraBreadAssetbundlePath; } }

    public override bool CanGenerateIcon { get { return Actor.State.HasValue("bribrabreaddata"); } }

    public override WidgetDisplay CreateInstance()
    {
        var r = base.CreateInstance();

        var value = Actor.State.GetObject("bribrabreaddata");
        var kind = value.GetString("id");

        var baseObj = Bundle.LoadAsset(kind, typeof(GameObject)) as GameObject;
        var representation = Instantiate(baseObj);
        representation.transform.parent = r.transform;
        representation.transform.localPosition = Vector3.zero - new Vector3(0, 0.2f, 0f);
        representation.transform.localRotation = Extensions.JStringToQ(value.GetString("r"));
        // Instantiate appends "(Clone)" to the name; stripping it finds the child that has the
        // prefab's own name, and decorations are looked up under that child.
        var find = representation.FindChild(representation.name.Replace("(Clone)", string.Empty));
        var decorations = value.GetArray("deco");
        for(int i = 0; i < decorations.Length; i++)
        {
            var item = decorations[i].Obj;
            var nuID = item.GetString("id");
            var visual = find.FindChild(nuID);
            if(visual != null)
            {
                visual.SetActive(true);
                if(visual.GetComponent<MeshRenderer>() != null)
                {
                    visual.GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        return r;
    }


}
