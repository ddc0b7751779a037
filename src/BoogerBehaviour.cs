/*
 * Gives a jelly-sprite falling object its type's sprite and shakes it every frame with random
 * forces on four of its reference points.
 */
using UnityEngine;

[System.Serializable]
public class BoogerTypeData : BaseFallingObjectTypeData
{
	public Color derivedColor;
}

public class BoogerBehaviour : BaseFallingObjectBehaviour {

    private BaseFallingObjectTypeData type;

    public UnityJellySprite jellySprite;

	public float jiggleForce = 1000f;

    public override BaseFallingObjectTypeData BoogerType
    {
        get
        {
            return type;
        }
        set
        {
            // Assigning a type swaps the jelly sprite and rebuilds its material, so the assigned
            // value must not be null.
            type = value;
            jellySprite.m_Sprite = type.sprite;
            jellySprite.ReInitMaterial();
        }
    }

    void Update () {
        if (jellySprite != null && jellySprite.ReferencePoints != null && jellySprite.ReferencePoints.Count > 1)
        {
            // Points are spread a half, a quarter and three quarters of the way round from a
            // random start, wrapping by subtracting topPoint: with 9 points, topPoint 8 and offset
            // 7 give 3, 1 and 5.
            int topPoint = jellySprite.ReferencePoints.Count - 1;
            int offset = Random.Range(1, topPoint);
            int second = offset + topPoint / 2;
            second = (second > topPoint ? second - topPoint : second);
            int third = offset + topPoint / 4;
            third = (third > topPoint ? third - topPoint : third);
            int fourth = offset + (topPoint / 4) * 3;
            fourth = (fourth > topPoint ? fourth - topPoint : fourth);
			// The four forces come in opposite pairs, so they deform the shape while their sum
			// stays zero.
			float force = Random.Range(-jiggleForce,jiggleForce);
			jellySprite.AddForceToReferencePoint(new Vector2(force, 0.0f), offset);
            jellySprite.AddForceToReferencePoint(new Vector2(-force, 0.0f), second);
			jellySprite.AddForceToReferencePoint(new Vector2(0.0f, -force), third);
			jellySprite.AddForceToReferencePoint(new Vector2(0.0f, force), fourth);
        }
    }
}
