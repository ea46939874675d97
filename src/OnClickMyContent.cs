/*
 * Selects a menu tab. It shows the saved or managed car, optionally resets tyres and vinyl, hides
 * the other content, tells the other buttons to deselect, then shows its own content and plays the
 * button animation.
 */
using UnityEngine;

public class OnClickMyContent : MonoBehaviour {

	// Use this for initialization
	public GameObject[] OtherObjs;
	public GameObject[] myObj;
	public bool isSelected;
	
	public GameObject[] OtherButtons;
	public UIToggle myToggle;
	
	public GameObject[] CarInUse;
	public int CarToSelect;
	public bool isNotCars;
	
	public CarManager carManager;
	public bool isNotCustomize;
	public TyreManager tyreManager;
	public VinylManager vinylManager;
	
	void Start () 
	{
		
	}
	
	void OnClick ()
	{
	if(isNotCars)
		{
			CarToSelect = PlayerPrefs.GetInt("SelectedIndex");
			
			for (int b = 0; b < CarInUse.Length; b++)
				CarInUse[b].SetActive(false);
			
			// The index comes from SelectedIndex, which is 0 when unset, and must fall within
			// CarInUse.
			CarInUse[CarToSelect].SetActive(true);
			}
		
	else
		carManager.CarOn();
		
		if (isNotCustomize)
		{
			tyreManager.SetDefault();
			vinylManager.SetDefault();
		}
		
		for (int b = 0; b < OtherObjs.Length; b++)
			OtherObjs[b].SetActive(false);
		

		for (int b = 0; b < OtherButtons.Length; b++)
			OtherButtons[b].SendMessage("DeselectMe");
			
		
		for (int b = 0; b < myObj.Length; b++)
			myObj[b].SetActive(true); 
			
		isSelected = true;
		myToggle.value = true;
		animation["ButtonAnim"].speed = 2.9f;
		animation.Play("ButtonAnim");
		
	}
	
	void DeselectMe ()
	{
		 isSelected = false;
		 myToggle.value = false;
	}
}
