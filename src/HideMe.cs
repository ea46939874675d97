using UnityEngine;

public class HideMe : MonoBehaviour {

	public GameObject Disabler;
	void Awake () 
	{
		// Any saved value for this key hides the object and its disabler, whatever the value is.
		if(PlayerPrefs.HasKey("MenuStatus"))
		{
			Disabler.SetActive(false);
			gameObject.SetActive(false);
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
