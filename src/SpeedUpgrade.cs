/*
 * Shows and sells speed upgrades for the selected car. The level is stored per car under the car
 * index plus "Speed", and credits are stored under "Money". OnEnable rebuilds the price as the
 * base price plus level times 150 and lights one sprite per level, locking the buy button at level
 * 9. UpdateValue charges the current price, raises the level, saves it and refreshes
 * CreditManager, or opens the prompt menu when credits fall short.
 */
using System;
using UnityEngine;

[Serializable]
public class SpeedUpgrade : MonoBehaviour
{
	#region Variables
	private int CarIndex;

	private int SpeedValue;

	public UISprite[] Speed;

	public string OffSprite = "UpgradeValueOff";

	public string SpeedOnSprite = "SpeedUp";

	public int TotalCredits;

	public GameObject creditManager;

	public int UpgradePrice;

	public UILabel PriceLabel;

	public GameObject PromptMenu;

	public GameObject PurchasedMenu;

	public GameObject Disabler;

	public UISprite BuyButton;

	private int BasePrice;
	#endregion

	#region Methods

	public virtual void Awake()
	{
		// Keeping the inspector price lets OnEnable recompute from the base each time instead of
		// stacking increases.
		BasePrice = UpgradePrice;
	}

	public virtual void OnEnable()
	{
		TotalCredits = PlayerPrefs.GetInt("Money");
		CarIndex = PlayerPrefs.GetInt("SelectedIndex");
		SpeedValue = PlayerPrefs.GetInt(CarIndex.ToString() + "Speed");
		// For example, a base of 500 at level 3 gives 950.
		UpgradePrice = BasePrice + SpeedValue * 150;
		for (int i = 0; i < Speed.Length; i++)
		{
			Speed[i].spriteName = OffSprite;
		}
		// Speed needs at least as many sprites as the stored level, which means 9 at the maximum.
		for (int j = 0; j < SpeedValue; j++)
		{
			Speed[j].spriteName = SpeedOnSprite;
		}
		if (SpeedValue == 9)
		{
			PriceLabel.text = "Max";
			BuyButton.GetComponent<UIButton>().isEnabled = false;
			BuyButton.GetComponent<BoxCollider>().enabled = false;
			if (!PlayerPrefs.HasKey("SpeedMaxed"))
			{
				PlayerPrefs.SetString("SpeedMaxed", "Yes");
			}
		}
		else
		{
			PriceLabel.text = UpgradePrice.ToString();
			BuyButton.GetComponent<UIButton>().isEnabled = true;
			BuyButton.GetComponent<BoxCollider>().enabled = true;
		}
	}

	public virtual void UpdateValue()
	{
		TotalCredits = PlayerPrefs.GetInt("Money");
		// Strict comparison: credits exactly equal to the price go to the prompt branch.
		if (TotalCredits > UpgradePrice)
		{
			SpeedValue++;
			// The raised price is held only in this field; OnEnable derives it again from the
			// saved level.
			UpgradePrice += 150;
			PriceLabel.text = UpgradePrice.ToString();
			PlayerPrefs.SetInt(CarIndex.ToString() + "Speed", SpeedValue);
			if (SpeedValue == 9)
			{
				PriceLabel.text = "Max";
				BuyButton.GetComponent<UIButton>().isEnabled = false;
				BuyButton.GetComponent<BoxCollider>().enabled = false;
				if (!PlayerPrefs.HasKey("SpeedMaxed"))
				{
					PlayerPrefs.SetString("SpeedMaxed", "Yes");
				}
			}
			// The deduction is the price before the raise, which is the one that was displayed:
			// when 950 becomes 1100, 950 is charged.
			TotalCredits -= UpgradePrice - 150;
			PlayerPrefs.SetInt("Money", TotalCredits);
			for (int i = 0; i < SpeedValue; i++)
			{
				Speed[i].spriteName = SpeedOnSprite;
			}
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
	#endregion
}
