/*
 * Keeps a reusable set of ball objects. AddObjects fills it with inactive copies, Instantiate
 * reactivates one, and Destroy only deactivates it, so pooled objects are never freed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolingManager
{
    private readonly List<Transform> availableObjects = new List<Transform>();
    
    public void AddObjects( Transform[] balls, int[] count )
    {
        for ( int i = 0; i < balls.Length; i++ )
        {
            Transform obj = balls[i];
            for ( int j = 0; j < count[i]; j++ )
            {
                Transform ballNew = Object.Instantiate( obj );
                ballNew.parent = GameObject.Find( "SpawnPool" ).transform;
                
                ballNew.name = string.Empty + ballNew.GetInstanceID();
                
                availableObjects.Add( ballNew );
                ballNew.gameObject.SetActive( false );
            }
        }
    }
    
    public Transform Instantiate( Transform obj )
    {
        // This check ensures the random search below ends. The pick ignores obj and may return a
        // copy of any prefab.
        if ( availableObjects.Exists( t => !t.gameObject.activeSelf ) )
        {
            int index = Random.Range( 0, availableObjects.Count );
            Transform ballTransform = availableObjects[index];
            while ( ballTransform.gameObject.activeSelf )
            {
                index = Random.Range( 0, availableObjects.Count );
                ballTransform = availableObjects[index];
            }
            ballTransform.gameObject.SetActive( true );
            return ballTransform;
        }
        
        // When every pooled object is active, a new copy is made, but it is not parented or added
        // to the list, so later calls never hand it out.
        Transform ball = Object.Instantiate( obj );
        ball.name = string.Empty + ball.GetInstanceID();
        return ball;
    }
    
    public void Destroy( Transform obj )
    {
        obj.gameObject.SetActive( false );
    }
}
