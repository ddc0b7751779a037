/*
 * A garbage falling object that shows its type's sprite and can be held still by making its body
 * kinematic, then released again.
 */
using UnityEngine;

[System.Serializable]
public class GarbageTypeData : BaseFallingObjectTypeData
{
}

public class GarbageBehaviour : BaseFallingObjectBehaviour
{
    public SpriteRenderer spriteRenderer;
    public Rigidbody2D rigidbody2d;

	private BaseFallingObjectTypeData type;

	public override BaseFallingObjectTypeData BoogerType
	{
		get
		{
			return type;
		}
		set
		{
			type = value;
			spriteRenderer.sprite = type.sprite;
		}
	}

    public void Grab()
    {
        // A kinematic body ignores gravity and forces until Drop hands it back to physics.
        rigidbody2d.isKinematic = true;
    }

    public void Drop()
    {
        rigidbody2d.isKinematic = false;
    }
}
