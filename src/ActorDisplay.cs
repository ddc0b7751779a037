/*
 * Display widget for an actor that takes its title, description and shop from the ActorInfo
 * assigned to Info. CreateInstance clones this object and gives the clone the same Info. When
 * takeCopyOfActor is set, it also gives the clone the source's mesh and material and a
 * RotatingPreview, so it shows a turning model.
 */
using Lornevel.Story;
using UnityEngine;

public class ActorDisplay : WidgetDisplay
{

    public ActorInfo Info { get; set; }
    public Actor Actor { get { return Info.Actor; } }
    public bool takeCopyOfActor = false;

    public override string Title { get { return Actor.Title; } }
    public override string Description { get { return Actor.Description; } }

    public virtual IPurchaseHandler PurchaseHandler
    {
        get
        {
            // The seller is found by actor id; subclasses override this to choose another seller.
            return GameController.Story.ShopMan.GetShopWithActorId(Actor.Id);
        }
    }

    public override WidgetDisplay CreateInstance()
    {
        var r = Instantiate(gameObject).GetComponent<ActorDisplay>();
        r.gameObject.SetActive(true);
        r.Info = Info;
        if(takeCopyOfActor)
        {
            var meshFilter = r.gameObject.AddComponent<MeshFilter>();
            meshFilter.mesh = Info.gameObject.GetComponent<MeshFilter>().mesh;
            var meshRenderer = r.gameObject.AddComponent<MeshRenderer>();
            meshRenderer.material = Info.gameObject.GetComponent<MeshRenderer>().material;
            r.gameObject.AddComponent<RotatingPreview>();

        }
        return r;
    }
}
