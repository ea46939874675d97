/*
 * Sets bloom or the color effect on the camera to myValue, then hides this button and shows
 * OtherButton.
 */
using UnityEngine;

public class OnClickChange : MonoBehaviour {

	// Use this for initialization
	public bool myValue;
	public bool bloom;
	public GameObject OtherButton;
	public Camera Cam;
	void Start () 
	{
		
	}
	
	void OnClick ()
	{
		if (bloom == true)
			Cam.GetComponent<FastBloom>().enabled = myValue;
		else
			(Cam.GetComponent("AmplifyColorEffect") as MonoBehaviour).enabled = myValue;
		
		OtherButton.SetActive(true);
		gameObject.SetActive(false);
	}
}
