/*
 * Toggles the car-select screen between two layouts. When isBack is set, it plays the TopBar,
 * active spec panels, Cars and cw clips forward and hides the TimeTrial, Tournament and Back
 * buttons. Otherwise it plays the same clips backward from their last frame and shows those
 * buttons. Both paths send CamMsg to the parent of the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectButton : MonoBehaviour
{
	public GameObject TopBar;

	public GameObject[] mySpecs;

	public GameObject Cars;

	public string CamMsg = "CarView";

	public bool isBack;

	public GameObject cw;

	public GameObject TimeTrial;

	public GameObject Tournament;

	public GameObject BackButton;

	public virtual void Start()
	{
	}

	public virtual void OnClick()
	{
		if (isBack)
		{
			TopBar.animation["TopBar"].speed = 1f;
			TopBar.animation.Play("TopBar");
			for (int i = 0; i < mySpecs.Length; i++)
			{
				// Only spec panels that are currently active are animated.
				if (mySpecs[i].active)
				{
					mySpecs[i].animation["Specs"].speed = 1.9f;
					mySpecs[i].animation.Play("Specs");
				}
			}
			Cars.animation["CarsLeft"].speed = 1.9f;
			Cars.animation.Play("CarsLeft");
			cw.animation["SelectButton"].speed = 1.9f;
			cw.animation.Play("SelectButton");
			// SendMessage needs a method named by CamMsg on a component of the camera's parent, or
			// Unity logs an error.
			Camera.main.transform.parent.SendMessage(CamMsg);
			TimeTrial.SetActive(false);
			Tournament.SetActive(false);
			BackButton.SetActive(false);
		}
		else
		{
			// Starting at normalizedTime 1 with a negative speed plays the clip from its end back
			// to its start.
			TopBar.animation["TopBar"].normalizedTime = 1f;
			TopBar.animation["TopBar"].speed = -1f;
			TopBar.animation.Play("TopBar");
			for (int j = 0; j < mySpecs.Length; j++)
			{
				if (mySpecs[j].active)
				{
					mySpecs[j].animation["Specs"].normalizedTime = 1f;
					mySpecs[j].animation["Specs"].speed = -1.9f;
					mySpecs[j].animation.Play("Specs");
				}
			}
			Cars.animation["CarsLeft"].normalizedTime = 1f;
			Cars.animation["CarsLeft"].speed = -1.9f;
			Cars.animation.Play("CarsLeft");
			cw.animation["SelectButton"].normalizedTime = 1f;
			cw.animation["SelectButton"].speed = -1.9f;
			cw.animation.Play("SelectButton");
			Camera.main.transform.parent.SendMessage(CamMsg);
			TimeTrial.SetActive(true);
			Tournament.SetActive(true);
			BackButton.SetActive(true);
		}
	}
}
