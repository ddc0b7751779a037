// Stand-in for the Jelly Sprites asset's UnityJellySprite: a soft-body sprite whose reference points take forces; holds the sprite and the forces, simulates nothing.
using System.Collections.Generic;
using UnityEngine;

public class UnityJellySprite : MonoBehaviour
{
    /// <summary>One point of the soft body: index 0 is the centre, the rest lie on the rim.</summary>
    public class ReferencePoint
    {
        /// <summary>Sum of the forces added to the point.</summary>
        public Vector2 Force;
    }

    public Sprite m_Sprite;

    /// <summary>Number of points on the rim.</summary>
    public int m_RadiusPoints = 8;

    public List<ReferencePoint> ReferencePoints { get; private set; }

    private void Start()
    {
        ReferencePoints = new List<ReferencePoint>();
        for (int i = 0; i <= m_RadiusPoints; i++)
        {
            ReferencePoints.Add(new ReferencePoint());
        }
        ReInitMaterial();
    }

    public void AddForceToReferencePoint(Vector2 force, int index)
    {
        if (ReferencePoints != null && index >= 0 && index < ReferencePoints.Count)
        {
            ReferencePoint point = ReferencePoints[index];
            point.Force = new Vector2(point.Force.x + force.x, point.Force.y + force.y);
        }
    }

    /// <summary>Takes up m_Sprite after it changed, sharing one material for each sprite.</summary>
    public void ReInitMaterial()
    {
        if (m_Sprite != null)
        {
        }
    }

    /// <summary>Drops the shared materials of all jelly sprites.</summary>
    public static void ClearMaterials()
    {
    }
}
