/*
 * When clicked, hands the purchase to either the tyre or the car lock component, depending on
 * isTyre.
 */
using System;
using UnityEngine;

[Serializable]
public class BuyButton : MonoBehaviour
{
    public CarLocked myCar;
    public TyreLocked myTyre;
    public bool isTyre;

    public virtual void Start()
    {
    }

    public virtual void OnClick()
    {
        if (isTyre)
            myTyre.BuyOrSelect();
        else
            myCar.BuyOrSelect();
    }
}
