using UnityEngine;
 
/// <summary>
/// In Awake, randomizes the skin of a SkinChanger on the same object if one exists; CopyTo adds a
/// fresh copy to another object.
/// </summary>
public class RandomizeSkinChangerSkin : MonoBehaviour, IClonableBehaviour {
 
    void Awake()
    {
        SkinChanger s;
        s = GetComponent<SkinChanger>();
        if(s != null)
                s.RandomizeSkin();
    }
    
    public MonoBehaviour CopyTo(GameObject obj)
    {
        return obj.AddComponent<RandomizeSkinChangerSkin>();
    }
}
