/*
 * Switches on invention part visuals and a number of wasilango objects set up in the inspector.
 * EnablePartVisual activates only the first mapping with a matching id and deactivates nothing.
 * EnableWasilangoVisuals activates the first count entries and deactivates the rest.
 */
using System;
using Lornevel;
using Lornevel.Story;
using UnityEngine;

public class WasilangoFueledInventionBehaviour : MonoBehaviour
{
    public ActorIdGameObjectMapping[] neededObjects;

    public GameObject[] wasilangos;

    public void EnablePartVisual(ActorId actorId)
    {
        for (var i = 0; i < neededObjects.Length; i++)
        {
            if (neededObjects[i].id == actorId)
            {
                neededObjects[i].gameObject.SetActive(true);
                return;
            }
        }
    }

    public void EnableWasilangoVisuals(int count)
    {
        for (var i = 0; i < wasilangos.Length; i++)
        {
            wasilangos[i].SetActive(i < count);
        }
    }
}

[Serializable]
public class ActorIdGameObjectMapping
{
    public GameObject gameObject;

    public ActorId id;
}
