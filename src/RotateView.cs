/*
 * Toggles between two views. The forward click plays four panel animations backward from their
 * ends and shows BackButton. The back click plays them forward and hides it. Both clicks send
 * CamMsg to the main camera's parent.
 */
using UnityEngine;

public class RotateView : MonoBehaviour {

	public GameObject TopBar;
	public GameObject mySpecs;
	public GameObject Cars;
	public string CamMsg = "CarView";
	public bool isBack;
	
	public GameObject SelectButton;
	public GameObject BackButton;
	
	
	void Start () 
	{
	}
	
	void OnClick ()
	{
		if (!isBack)
		{
			// Starting at normalized time 1 with a negative speed runs the clip backward; the
			// other panels use 1.9 for a faster run.
			TopBar.animation["TopBar"].normalizedTime = 1;
			TopBar.animation["TopBar"].speed = -1;
			TopBar.animation.Play("TopBar");
			
			mySpecs.animation["Specs"].normalizedTime = 1;
			mySpecs.animation["Specs"].speed = -1.9f;
			mySpecs.animation.Play("Specs");
			
			Cars.animation["CarsLeft"].normalizedTime = 1;
			Cars.animation["CarsLeft"].speed = -1.9f;
			Cars.animation.Play("CarsLeft");
			
			SelectButton.animation["SelectButton"].normalizedTime = 1;
			SelectButton.animation["SelectButton"].speed = -1.9f;
			SelectButton.animation.Play("SelectButton");
			
			Camera.main.transform.parent.SendMessage(CamMsg);
		
			BackButton.SetActive(true);
		}
		else
		{
			// Positive speeds replay the same clips forward at the same rates: 1 for the top bar
			// and 1.9 for the rest.
			TopBar.animation["TopBar"].speed = 1;
			TopBar.animation.Play("TopBar");
			
			mySpecs.animation["Specs"].speed = 1.9f;
			mySpecs.animation.Play("Specs");
			
			Cars.animation["CarsLeft"].speed = 1.9f;
			Cars.animation.Play("CarsLeft");
			
			SelectButton.animation["SelectButton"].speed = 1.9f;
			SelectButton.animation.Play("SelectButton");
			
			Camera.main.transform.parent.SendMessage(CamMsg);
			
			BackButton.SetActive(false);
			
		}
	}
}
