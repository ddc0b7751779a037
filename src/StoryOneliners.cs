/*
 * On Start, overwrites the sibling ActorOneliners lines with newOneliners, resizing its array to
 * match, and then removes itself. Without ActorOneliners it stays and does nothing.
 */
using UnityEngine;
using System.Collections;

public class StoryOneliners : MonoBehaviour, IClonableBehaviour
{
	public string[] newOneliners;

	void Start ()
	{		
		StartCoroutine(GetCurrentOneliners());
	}

	IEnumerator GetCurrentOneliners ()
	{		
		ActorOneliners actorOnelinersComp = GetComponent<ActorOneliners>();
		if(actorOnelinersComp == null){
			yield return null;
			yield break;
		}

		System.Array.Resize(ref actorOnelinersComp.oneliners, newOneliners.Length);
		for (int i = 0;  i < actorOnelinersComp.oneliners.Length; i++) {
			actorOnelinersComp.oneliners[i] = newOneliners[i];
		}

		Destroy(this);
	}

    public MonoBehaviour CopyTo(GameObject obj)
    {
        StoryOneliners clone = obj.AddComponent<StoryOneliners>();
        // The clone shares the same array reference rather than a copy.
        clone.newOneliners = newOneliners;
        return clone;
    }
}
