/*
 * Drives one tyre slot in a shop list, keeping its lock state, price label and buy button in step
 * with PlayerPrefs. The lock state is a string, "Locked" or "Unlocked", stored under the selected
 * car index followed by TireName, so each car unlocks tyres separately. Start and GetIt run the
 * same refresh from those keys. BuyOrSelect charges Money or Diamonds, then unlocks and equips the
 * slot, and OnClick hands the car and tyre indices to TyreManager, which reads back the int saved
 * under the car index plus "Tire".
 */
using UnityEngine;

[System.Serializable]
public class TyreLocked : MonoBehaviour {

	/// <summary>
	/// Joined after the car index to form the lock key, e.g. car 2 with "Tire03" gives "2Tire03".
	/// </summary>
	public string TireName = "Tire01";
	private string SavedTireName = "Tire01";
	public int TirePrice = 0;

	public bool locked =  false;
	public bool show = false;
	public long TotalCredits = 0;
	public long TotalDiamonds = 0;
	public GameObject creditManager;
	public GameObject BuyButton;

	/// <summary>
	/// Index into TyreManager.TyreTexs, and the value saved under "&lt;car&gt;Tire" when this slot
	/// is equipped.
	/// </summary>
	public int myTexIndex = 0;

	private string myActualIndex;

	public UIToggle myToggle;

	public GameObject PriceSprite;
	public UILabel OwnedLabel;

	/// <summary>
	/// When true the price is paid in Diamonds, otherwise in Money.
	/// </summary>
	public bool isPro = false;
	
	public GameObject PromptMenu;
	public GameObject PurchasedMenu;
	public GameObject Disabler;

	public int SelectedCar;

	public TyreManager TyreManager;

	 public virtual void Start() {
		// An unset "SelectedIndex" reads as 0, so car 0 is assumed.
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SavedTireName = SelectedCar.ToString() + TireName;
		myActualIndex = SelectedCar.ToString() + myTexIndex.ToString();

		TotalCredits = PlayerPrefs.GetInt("Money");
		TotalDiamonds = PlayerPrefs.GetInt("Diamonds");

		// The "Tire01" slot is forced to Unlocked for every car, so it needs no purchase.
		if( SavedTireName == SelectedCar.ToString() + "Tire01" ) PlayerPrefs.SetString( SavedTireName, "Unlocked" ); 
		
		// First visit for this car: the key is created as Locked so the checks below find it.
		if(!PlayerPrefs.HasKey(SavedTireName)) {			
			PlayerPrefs.SetString(SavedTireName, "Locked");
			locked = true;
			show = true;
			OwnedLabel.text = TirePrice.ToString();
			PriceSprite.SetActive(true);
			BuyButton.GetComponent<BoxCollider>().enabled = true;
		}
		
		if( PlayerPrefs.GetString(SavedTireName) == "Locked" ){
			locked = true;
			show = true;
			OwnedLabel.text = TirePrice.ToString();
			PriceSprite.SetActive(true);
			BuyButton.GetComponent<BoxCollider>().enabled = true;
		}else if ( PlayerPrefs.GetString(SavedTireName) == "Unlocked" ){
			locked = false;
			show = false;
			OwnedLabel.text = "Owned";
			PriceSprite.SetActive(false);
			BuyButton.GetComponent<BoxCollider>().enabled = false;
		}
		
		// The toggle is only ever switched on here; since an unset "<car>Tire" reads 0, slot index
		// 0 shows as selected until a tyre is saved.
		if( PlayerPrefs.GetInt(SelectedCar.ToString() + "Tire") == myTexIndex ) myToggle.value = true;
		
		
	}
    
    /// <summary>
    /// Pays with "Money", or with "Diamonds" when isPro. Both balances are read again first, because
    /// other slots may have spent since Start or GetIt.
    /// </summary>
    public virtual void BuyOrSelect() {
		
		TotalCredits = PlayerPrefs.GetInt("Money");
		TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
		if( !isPro ){
			// The balance must exceed the price strictly, so 500 Money cannot buy a 500 tyre; an
			// already unlocked slot also lands in the prompt branch.
			if( TotalCredits > TirePrice && locked ){
				PlayerPrefs.SetString( SavedTireName ,"Unlocked" );

				// Example: 1200 Money and a price of 300 store 900.
				int NewTotalCredits = (int)TotalCredits - TirePrice;
				PlayerPrefs.SetInt("Money", NewTotalCredits );

				locked = false;
				
				creditManager.GetComponent<CreditManager>().UpdateCredits();

				show = false;
				
				// Buying also equips the tyre for the selected car.
				PlayerPrefs.SetInt( SelectedCar.ToString() + "Tire" ,myTexIndex );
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
			// Same steps as the Money branch, charged against Diamonds.
			if( TotalDiamonds > TirePrice && locked ){
				PlayerPrefs.SetString( SavedTireName ,"Unlocked" );
				
				int NewTotalDiamonds = (int)TotalDiamonds - TirePrice;
				PlayerPrefs.SetInt("Diamonds", NewTotalDiamonds );
				
				locked = false;
				
				creditManager.GetComponent<CreditManager>().UpdateCredits();
				
				show = false;
				
				PlayerPrefs.SetInt( SelectedCar.ToString() + "Tire" ,myTexIndex );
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

	/// <summary>
	/// Locked slots only preview the texture through TyreManager; unlocked ones also save it as the
	/// car's tyre and disable the buy button.
	/// </summary>
	public virtual void OnClick () {
		if( locked == true ){
			
			SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
			
			// Both indices must be handed over before ChangeTyre, which reads them to pick the
			// material and texture.
			this.TyreManager.GetCarVales(SelectedCar);
			this.TyreManager.GetTyreVales(myTexIndex);
			this.TyreManager.ChangeTyre();
			
		}else{
			
			SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
			
			this.TyreManager.GetCarVales(SelectedCar);
			this.TyreManager.GetTyreVales(myTexIndex);
			
			PlayerPrefs.SetInt( SelectedCar.ToString() + "Tire" ,myTexIndex );
			BuyButton.GetComponent<BoxCollider>().enabled = false;
			PriceSprite.SetActive(false);
			myToggle.value = true;
			this.TyreManager.ChangeTyre();
		}
	}	
    
	/// <summary>
	/// Repeats the Start refresh, re-reading the selected car so the key and widgets follow the
	/// current car.
	/// </summary>
	public virtual void GetIt() {
		
		SelectedCar = PlayerPrefs.GetInt("SelectedIndex");
		SavedTireName = SelectedCar.ToString() + TireName;
		myActualIndex = SelectedCar.ToString() + myTexIndex.ToString();

		TotalCredits = PlayerPrefs.GetInt("Money");
		TotalDiamonds = PlayerPrefs.GetInt("Diamonds");
		
		if( SavedTireName == SelectedCar.ToString() + "Tire01" ) PlayerPrefs.SetString( SavedTireName, "Unlocked" ); 
		
		if(!PlayerPrefs.HasKey(SavedTireName)) {			
			PlayerPrefs.SetString(SavedTireName, "Locked");
			locked = true;
			show = true;
			OwnedLabel.text = TirePrice.ToString();
			PriceSprite.SetActive(true);
			BuyButton.GetComponent<BoxCollider>().enabled = true;
		}
		
		if( PlayerPrefs.GetString(SavedTireName) == "Locked" ){
			locked = true;
			show = true;
			OwnedLabel.text = TirePrice.ToString();
			PriceSprite.SetActive(true);
			BuyButton.GetComponent<BoxCollider>().enabled = true;
		}else if ( PlayerPrefs.GetString(SavedTireName) == "Unlocked" ){
			locked = false;
			show = false;
			OwnedLabel.text = "Owned";
			PriceSprite.SetActive(false);
			BuyButton.GetComponent<BoxCollider>().enabled = false;
		}
		
		if( PlayerPrefs.GetInt(SelectedCar.ToString() + "Tire") == myTexIndex ) myToggle.value = true;
	}
    
    public virtual void Main() {
    }
}
