using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TData
{
    public List<MyTreeInstance> treeInstances = new List<MyTreeInstance>();

    //add a tree to the list of instances
    public void AddTree(MyTreeInstance instance)
    {
        treeInstances.Add(instance);
    }
    //remove trees in a certain range
    public void RemoveTrees(Vector3 position, float radius, int treeType)
    {
        // Matches are collected first and removed afterwards, because removing while indexing
        // forward would skip elements.
        List<MyTreeInstance> tempInst = new List<MyTreeInstance>();

        for (int i = 0; i < treeInstances.Count; i++)
        {
            Vector3 tPos = treeInstances[i].position;
            // Strictly inside: a tree exactly radius away is kept, as is one of another type.
            if ((tPos - position).magnitude < radius && treeInstances[i].treeType == treeType)
            {
                tempInst.Add(treeInstances[i]);
            }
        }
        foreach (MyTreeInstance inst in tempInst)
        {
            treeInstances.Remove(inst);
        }
        tempInst = null;
    }
    public void ClearTrees()
    {
        treeInstances.Clear();
    }
}
