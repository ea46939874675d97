/*
 * When clicked, hands the purchase or selection to the linked VinylLocked component.
 */
using System;
using UnityEngine;

[Serializable]
public class BuyVinyls : MonoBehaviour
{
    public VinylLocked myVinyl;

    public virtual void Start()
    {
    }

    public virtual void OnClick()
    {
        myVinyl.BuyOrSelect();
    }
}
