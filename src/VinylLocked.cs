/*
 * Drives one vinyl entry for the car whose index is saved under "SelectedIndex". Its ownership is
 * stored as "Locked" or "Unlocked" under the car index plus VinylName, and the car's chosen vinyl
 * index is stored under the car index plus "Vinyl". Start and GetIt read these keys into the price
 * label, price sprite and buy collider. BuyOrSelect unlocks the vinyl by spending Money, or
 * Diamonds when isPro. OnClick previews the vinyl through vinylManager and, once it is owned, also
 * saves it as the car's choice.
 */
using UnityEngine;


[System.Serializable]

public class VinylLocked : MonoBehaviour {
	
	/// <summary>
	/// Appended to the car index to form the ownership key; the entry named "Vinyl00" is free for
	/// every car.
	/// </summary>
	public string VinylName = "Vinyl00";
	private string SavedVinylName = "Vinyl00";
	public int VinylPrice = 0;
	public bool locked = true;
	public bool show = false;
	public long TotalCredits = 0;
	public long TotalDiamonds = 0;
	public GameObject creditManager;
	public GameObject BuyButton;
	/// <summary>
	/// The value saved as the car's selected vinyl and passed to vinylManager.
	/// </summary>
	public int myTexIndex;
	private string myActualIndex;
	public UIToggle myToggle;
	public GameObject PriceSprite;
	public UILabel OwnedLabel;
	public bool isPro;
	public GameObject PromptMenu;
	public GameObject PurchasedMenu;
	public GameObject Disabler;
	public int SelectedCar = 0 ;
	public VinylManager vinylManager ;
	
	// Use this for initialization
	public void  Start (){
	
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		// For example, car 2 with VinylName "Vinyl05" uses the key "2Vinyl05".
		SavedVinylName = SelectedCar.ToString() + VinylName;
		myActualIndex = SelectedCar.ToString() + myTexIndex.ToString();
		
		
		
		TotalCredits = PlayerPrefs.GetInt("Money");
		TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
		// The default vinyl is forced to Unlocked before the checks below, so it always shows as
		// owned.
		if(SavedVinylName == SelectedCar.ToString()+ "Vinyl00") PlayerPrefs.SetString(SavedVinylName,"Unlocked"); 
		// When the key is missing, the vinyl is recorded as Locked and its price is shown. A
		// stored value other than "Locked" or "Unlocked" matches no branch, and the fields keep
		// their current values.
		if(!(PlayerPrefs.HasKey(SavedVinylName))) { 
		    PlayerPrefs.SetString(SavedVinylName,"Locked");
		    locked = true;
		    show = true;
		    OwnedLabel.text = VinylPrice.ToString();
		    PriceSprite.SetActive(true);
		    BuyButton.GetComponent<BoxCollider>().enabled = true;
		}else if(PlayerPrefs.GetString(SavedVinylName) == "Locked"){
			locked = true;
		    show = true;
		    OwnedLabel.text = VinylPrice.ToString();
		    PriceSprite.SetActive(true);
		    BuyButton.GetComponent<BoxCollider>().enabled = true;
		}else if(PlayerPrefs.GetString(SavedVinylName) == "Unlocked"){
			locked = false;
		    show = false;
		    OwnedLabel.text = "Owned";
		    PriceSprite.SetActive(false);
		    BuyButton.GetComponent<BoxCollider>().enabled = false;
		}
		
		// Marks the toggle if this is the car's saved vinyl; a missing key reads as 0.
		if(PlayerPrefs.GetInt(SelectedCar.ToString()+"Vinyl") == myTexIndex) myToggle.value = true;
		
	}
	
	public void  BuyOrSelect (){
	TotalCredits = PlayerPrefs.GetInt("Money");
	TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
	if(!isPro){
		// The balance must be strictly above the price, so 500 Money against a price of 500 opens
		// PromptMenu. An already unlocked vinyl also takes the prompt branch.
		if(TotalCredits>VinylPrice && locked){
		    PlayerPrefs.SetString(SavedVinylName,"Unlocked"); 
		    TotalCredits-= VinylPrice;
		    // The balance is held as a long but saved back as an int.
		    PlayerPrefs.SetInt("Money",(int)TotalCredits);
		    locked = false;
		    creditManager.GetComponent<CreditManager>().UpdateCredits();
		    show = false;
		    // Buying also makes this vinyl the car's current choice and opens PurchasedMenu
		    // together with Disabler.
		    PlayerPrefs.SetInt(SelectedCar.ToString()+"Vinyl",myTexIndex);
		    myToggle.value = true;
		    Disabler.SetActive(true);
		    PurchasedMenu.SetActive(true);
		    PriceSprite.SetActive(false);
		    BuyButton.GetComponent<BoxCollider>().enabled = false;
		    OwnedLabel.text = "Owned";
	    }else{
		    PromptMenu.SetActive(true);
		    Disabler.SetActive(true);
	    }
	}else{
		// Pro vinyls follow the same flow, but charge Diamonds instead of Money.
		if(TotalDiamonds>VinylPrice && locked){
		    PlayerPrefs.SetString(SavedVinylName,"Unlocked"); 
		    TotalDiamonds-= VinylPrice;
		    PlayerPrefs.SetInt("Diamonds",(int)TotalDiamonds);
		    locked = false;
		    creditManager.GetComponent<CreditManager>().UpdateCredits();
		    show = false;
		    PlayerPrefs.SetInt(SelectedCar.ToString()+"Vinyl",myTexIndex);
		    myToggle.value = true;
		    Disabler.SetActive(true);
		    PurchasedMenu.SetActive(true);
		    PriceSprite.SetActive(false);
		    BuyButton.GetComponent<BoxCollider>().enabled = false;
		    OwnedLabel.text = "Owned";
	    }else{
		    PromptMenu.SetActive(true);
		    Disabler.SetActive(true);
	    }
	}
	}
	
	public void  OnClick (){
		
		// A locked vinyl is only previewed and its selection is not saved. An owned one is saved
		// as the car's vinyl and its buy controls are hidden.
		if(locked)
		{
			SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
			vinylManager.GetCarVales(SelectedCar);
			vinylManager.GetVinylVales(myTexIndex);				
			vinylManager.ChangeVinyl();
		}else
		{
			SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
			vinylManager.GetCarVales(SelectedCar);
			vinylManager.GetVinylVales(myTexIndex);	
			PlayerPrefs.SetInt(SelectedCar.ToString()+"Vinyl",myTexIndex);
			vinylManager.ChangeVinyl();
			BuyButton.GetComponent<BoxCollider>().enabled = false;
			PriceSprite.SetActive(false);
			myToggle.value = true;
			vinylManager.ChangeVinyl();
		}
		
	}
	
	public void  GetIt (){
	
		// Repeats the Start evaluation using the current "SelectedIndex", so calling this after
		// the car changes refreshes the entry for the new car.
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SavedVinylName = SelectedCar.ToString() + VinylName;
		myActualIndex = SelectedCar.ToString() + myTexIndex.ToString();
		
		
		
		TotalCredits = PlayerPrefs.GetInt("Money");
		TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
		if(SavedVinylName == SelectedCar.ToString()+ "Vinyl00") PlayerPrefs.SetString(SavedVinylName,"Unlocked"); 
		// Unlike in Start, a freshly written "Locked" falls through to the next check, which
		// applies the same locked state again.
		if(!(PlayerPrefs.HasKey(SavedVinylName))) { 
		    PlayerPrefs.SetString(SavedVinylName,"Locked");
		    locked = true;
		    show = true;
		    OwnedLabel.text = VinylPrice.ToString();
		    PriceSprite.SetActive(true);
		    BuyButton.GetComponent<BoxCollider>().enabled = true;
		}
		if(PlayerPrefs.GetString(SavedVinylName) == "Locked"){
			locked = true;
		    show = true;
		    OwnedLabel.text = VinylPrice.ToString();
		    PriceSprite.SetActive(true);
		    BuyButton.GetComponent<BoxCollider>().enabled = true;
		}else if(PlayerPrefs.GetString(SavedVinylName) == "Unlocked"){
			locked = false;
		    show = false;
		    OwnedLabel.text = "Owned";
		    PriceSprite.SetActive(false);
		    BuyButton.GetComponent<BoxCollider>().enabled = false;
		}
		
		if(PlayerPrefs.GetInt(SelectedCar.ToString()+"Vinyl") == myTexIndex) myToggle.value = true;

	}
	
	public void  Main (){}
}
