/*
 * Shows and sells nitro upgrades for the car whose index is saved under SelectedIndex. It keeps
 * that car's level under the index plus "Nitro" and the credits under Money. OnEnable rebuilds the
 * price, sprites and buy button from saved data, and UpdateValue spends credits, raises the level
 * and saves both. Level 9 locks the buy button.
 */
using UnityEngine;

public class NitroUpgrade : MonoBehaviour 
{
	private int CarIndex;
	private int NitroValue;
	public UISprite[] Nitro;
	public string OffSprite = "UpgradeValueOff";
	public string NitroOnSprite = "NitroUp";
	
	public int TotalCredits;
	public GameObject creditManager;
	
	public int UpgradePrice;
	public UILabel PriceLabel;
	public GameObject PromptMenu;
	public GameObject PurchasedMenu;
	public GameObject Disabler;
	public UISprite BuyButton;
	private int BasePrice;
	
	void Awake ()
	{
		// Awake runs before the first OnEnable, so this keeps the inspector price before OnEnable
		// overwrites it.
		BasePrice = UpgradePrice;
	}
	
	// Use this for initialization
	void OnEnable () 
	{
		TotalCredits = PlayerPrefs.GetInt("Money");
		
		CarIndex = PlayerPrefs.GetInt("SelectedIndex");
		NitroValue = PlayerPrefs.GetInt(CarIndex.ToString() + "Nitro");
		// For example, a base of 300 at level 2 gives 600.
		UpgradePrice = BasePrice + NitroValue * 150;
		
		// All sprites are reset first, so the second loop lights exactly the first NitroValue of
		// them.
		for (int b = 0; b < Nitro.Length; b++)
			Nitro[b].spriteName = OffSprite;
		
		
		for (int b = 0; b < NitroValue; b++)
			Nitro[b].spriteName = NitroOnSprite;
		
		if (NitroValue == 9)
		{
			PriceLabel.text = "Max";
			BuyButton.GetComponent<UIButton>().isEnabled = false;
			BuyButton.GetComponent<BoxCollider>().enabled=false;
			
			if (PlayerPrefs.HasKey("NitroMaxed") == false)
				PlayerPrefs.SetString("NitroMaxed","Yes");
		}
		else
		{
			PriceLabel.text = UpgradePrice.ToString();
			BuyButton.GetComponent<UIButton>().isEnabled = true;
			BuyButton.GetComponent<BoxCollider>().enabled=true;
		}
		
	}
	
	
	void UpdateValue()
	{
		TotalCredits = PlayerPrefs.GetInt("Money");
		// Credits must exceed the price; credits equal to the price open the prompt instead.
		if(TotalCredits > UpgradePrice)
		{
			
			NitroValue++;
			
			// Each purchase raises the price by 150, e.g. 300 becomes 450; the new price is not
			// saved; OnEnable derives it again from the saved level.
			UpgradePrice = UpgradePrice + 150;
			PriceLabel.text = UpgradePrice.ToString();
			
		
			PlayerPrefs.SetInt(CarIndex.ToString() + "Nitro", NitroValue);
			
			// The same lock as in OnEnable, applied at once after the ninth purchase.
			if (NitroValue == 9)
				{
					PriceLabel.text = "Max";
					BuyButton.GetComponent<UIButton>().isEnabled = false;
					BuyButton.GetComponent<BoxCollider>().enabled=false;
						
					if (PlayerPrefs.HasKey("NitroMaxed") == false)
						PlayerPrefs.SetString("NitroMaxed","Yes");
				}
		
			// Deducts the price from before the raise, e.g. 1000 credits with price 300 leaves 700.
			TotalCredits -= UpgradePrice - 150;
				
			PlayerPrefs.SetInt("Money", TotalCredits);
			
			for (int b = 0; b < NitroValue; b++)
				Nitro[b].spriteName = NitroOnSprite;
			
			creditManager.GetComponent<CreditManager>().UpdateCredits();
			Disabler.SetActive(true);
			PurchasedMenu.SetActive(true);
		}
		else
		{
			PromptMenu.SetActive(true);
			Disabler.SetActive(true);
			
		}
	}
}
