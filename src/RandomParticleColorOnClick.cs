using UnityEngine;

/// <summary>
/// On pointer click, sets a random start color from colors on particle systems. If no system is
/// assigned, Start uses this object's own ParticleSystem and otherwise collects the ones in its
/// children. OnClick recolors the single target and, when TargetChildren is set, gives each
/// collected system its own random pick. The click event is then marked used.
/// </summary>
[RequireComponent(typeof(Collider))]
public class RandomParticleColorOnClick : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler {
    public Color[] colors;

    public ParticleSystem TargetParticleSystem;
    public bool TargetChildren;
    ParticleSystem[] TargetParticleSystemsInChildren;

	// Use this for initialization
	void Start () {
        // An assigned TargetParticleSystem skips both lookups, so the children are then never
        // collected.
        if (TargetParticleSystem == null && gameObject.GetComponent(typeof(ParticleSystem)) != null)
        {
            TargetParticleSystem = (ParticleSystem)gameObject.GetComponent(typeof(ParticleSystem));
        }
        else if (TargetParticleSystem == null && gameObject.GetComponentsInChildren(typeof(ParticleSystem)) != null)
        {
            TargetParticleSystemsInChildren = gameObject.GetComponentsInChildren<ParticleSystem>();
        }
	}
	
    void OnClick()
    {
        if ((TargetParticleSystem != null) && (colors.Length > 0))
        {
            int idx = Random.Range(0, colors.Length);
			var main = TargetParticleSystem.main;
            main.startColor = new ParticleSystem.MinMaxGradient(colors[idx]);
        }
        if (TargetChildren && TargetParticleSystemsInChildren != null && TargetParticleSystemsInChildren.Length > 0)
        {
            foreach (ParticleSystem ParticleChild in TargetParticleSystemsInChildren)
            {
                // Each child draws its own index, so children can end up with different colors.
                int idx = Random.Range(0, colors.Length);
				var main = ParticleChild.main;
				main.startColor = new ParticleSystem.MinMaxGradient(colors[idx]);
            }
        }
	}

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        OnClick();
        // Marks the pointer event as used once the colors are set.
        eventData.Use();
    }
}
