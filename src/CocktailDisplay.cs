/*
 * Builds a cocktail display from the "cocktaildata" object in the actor's state. It loads the
 * glass prefab named by "id" from Bundle, which WidgetDisplay.LoadAssets must have filled. It then
 * applies the "r" rotation and switches on optional particle children and the listed decorations.
 * Last, it writes three liquid colors into the material of the first child whose name contains
 * "glass".
 */
using System.Linq;
using Lornevel;
using UnityEngine;

public class CocktailDisplay : ActorDisplay
{
    protected override string AssetBundlePath { get { return DrinksController.DrinksAssetbundlePath; } }

    public override bool CanGenerateIcon { get { return Actor.State.HasValue("cocktaildata"); } }

    public override WidgetDisplay CreateInstance()
    {
        var r = base.CreateInstance();

        var value = Actor.State.GetObject("cocktaildata");
        var kind = value.GetString("id");

        var baseObj = Bundle.LoadAsset(kind, typeof(GameObject)) as GameObject;
        var representation = Instantiate(baseObj);
        representation.transform.parent = r.transform;
        representation.transform.localPosition = Vector3.zero - new Vector3(0, 0.2f, 0f);
        representation.transform.localRotation = JQFromString(value.GetString("r"));
        
        // "particles" is optional; each entry is a string that names a child to activate.
        if (value.ContainsKey("particles"))
        {
            var particles = value.GetArray("particles");
            for (int i = 0; i < particles.Length; i++)
            {
                string key = particles[i].Str;
                representation.FindChild(key).SetActive(true);
            }
        }

        var decorations = value.GetArray("deco");
        for (int i = 0; i < decorations.Length; i++)
        {
            var item = decorations[i].Obj;
            var nuID = item.GetString("id");
            // Unlike the bread display, decorations are looked up directly under the instantiated
            // model, and ids with no match are skipped.
            var visual = representation.FindChild(nuID);
            if (visual != null)
            {
                visual.SetActive(true);
                if (visual.GetComponent<MeshRenderer>() != null)
                {
                    visual.GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }

        var colors = value.GetArray("colors");
        Material liqMat = null;
        foreach(Transform t in representation.transform)
        {
            if(t.name.Contains("glass"))
            {
                liqMat = t.GetComponent<Renderer>().material;
                break;
            }
        }
        // The first three entries of "colors" go to _Color1, _Color2 and _Color3, so index 0
        // writes "_Color1".
        for (int i = 0; i < 3; i++)
        {
            var cBoj = colors[i].Obj;
            var key = $"_Color{i + 1}";
            liqMat.SetColor(key, cBoj.FromRGBA());
        }
        return r;
    }

    /// <summary>
    /// Parses a "x*y*z" string into a vector.
    /// </summary>
    private static Vector3 JV3FromString(string input)
    {
        float[] vInfo = input.Split('*').Select(float.Parse).ToArray();
        return new Vector3(vInfo[0], vInfo[1], vInfo[2]);
    }

    private static Quaternion JQFromString(string input)
    {
        // Splits on '*' into x, y, z and w; for example, "0*0.7071*0*0.7071" is a quarter turn
        // about Y.
        float[] qInfo = input.Split('*').Select(float.Parse).ToArray();
        return new Quaternion(qInfo[0], qInfo[1], qInfo[2], qInfo[3]);
    }


}
