/*
 * Shows the soup and the vegetables named in an ingredient list, and switches colliders once the
 * bath is placed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class VegetableBath : MonoBehaviour {
    public VegetableVisualiser[] vegetables;
    public GameObject soup;
    public GameObject colliderWhenPlaced;

    public void SetVisibleIngredients(List<String> ingredients)
    {
        soup.SetActive(ingredients.Count > 0);

        int length = vegetables.Length;
        for (int i = 0; i < length; i++)
        {
            // Each match removes one occurrence from the caller's list, so two visualisers named
            // carrot both show only if carrot appears twice.
            bool veggieInSoup = ingredients.Contains(vegetables[i].checklistName);
            vegetables[i].visualParent.SetActive(veggieInSoup);
            if (veggieInSoup)
                ingredients.Remove(vegetables[i].checklistName);
        }
    }

    public void ToggleCollisionsPlacedInScene()
    {
        // Expects a SphereCollider on this object; the separate placed-collider object takes its
        // role.
        GetComponent<SphereCollider>().enabled = false;
        colliderWhenPlaced.SetActive(true);
    }


    [Serializable]
    public class VegetableVisualiser
    {
        public string checklistName;
        public GameObject visualParent;
    }
}
