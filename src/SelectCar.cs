/*
 * Passes this button's myIndex to CarManager.SelectIt when clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectCar : MonoBehaviour
{
	public int myIndex;

	public CarManager carManager;

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		carManager.SelectIt(myIndex);
	}
}
