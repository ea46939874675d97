/*
 * Closes the menu and saves MenuStatus; because the key now exists, HideMe hides the menu on a
 * later Awake.
 */
using UnityEngine;

public class NoButton : MonoBehaviour {

	// Use this for initialization
	public GameObject MainObj;
	public GameObject Disabler;
	void Start () 
	{
		
	}
	
	void OnClick ()
	{
		PlayerPrefs.SetString("MenuStatus" , "false");
		Disabler.SetActive(false);
		MainObj.SetActive(false);
	}
}
