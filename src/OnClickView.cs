/*
 * Sends myMsg to the main camera's parent and plays the button animation at 2.9 times speed.
 */
using UnityEngine;

public class OnClickView : MonoBehaviour 
{
	public string myMsg = "TireView";
	void Start() 
	{
	}
	
	void OnClick ()
	{
			Camera.main.transform.parent.SendMessage(myMsg);
			
			animation["ButtonAnim"].speed = 2.9f;
			animation.Play("ButtonAnim");
	}
}
