/*
 * Shows and sells acceleration upgrade levels for the car saved under SelectedIndex. The level is
 * stored per car in PlayerPrefs, and upgrades are paid from the shared Money balance. OnEnable
 * rebuilds the level sprites, price and buy button from saved data each time the panel appears.
 * UpdateValue buys one level, saves it, refreshes the CreditManager display and opens either the
 * purchased menu or the insufficient-funds prompt, each with Disabler.
 */
using System;
using UnityEngine;

[Serializable]
public class AccelUpgrade : MonoBehaviour
{
    private int CarIndex;
    private int AccelValue;
    public UISprite[] Accel;
    public string OffSprite;
    public string AccelOnSprite;
    public int TotalCredits;
    public GameObject creditManager;
    public int UpgradePrice;
    public UILabel PriceLabel;
    public GameObject PromptMenu;
    public GameObject PurchasedMenu;
    public GameObject Disabler;
    public UISprite BuyButton;
    /// <summary>
    /// Keeps the inspector value of UpgradePrice, because OnEnable and UpdateValue later overwrite
    /// UpgradePrice with the level-adjusted price.
    /// </summary>
    private int BasePrice;

    public AccelUpgrade()
    {
        OffSprite = "UpgradeValueOff";
        AccelOnSprite = "AccelUp";
    }

    public virtual void Awake()
    {
        BasePrice = UpgradePrice;
    }

    public virtual void OnEnable()
    {
        TotalCredits = PlayerPrefs.GetInt("Money");
        CarIndex = PlayerPrefs.GetInt("SelectedIndex");
        for (var i = 0; i < Accel.Length; i++)
            Accel[i].spriteName = OffSprite;
        // The level key is the car index followed by Accel, for example "2Accel" for car 2; a
        // missing key reads as 0.
        AccelValue = PlayerPrefs.GetInt(CarIndex + "Accel");
        // Each owned level adds 150 to the price: with a base of 500 and level 3, the price is
        // 950.
        UpgradePrice = BasePrice + AccelValue * 150;
        Debug.Log(AccelValue.ToString());
        // Accel needs at least as many sprites as the highest level, which is 9.
        for (var i = 0; i < AccelValue; i++)
            Accel[i].spriteName = AccelOnSprite;
        // Level 9 is the cap: the price label shows Max, and the buy button stops taking both NGUI
        // and collider input.
        if (AccelValue == 9)
        {
            PriceLabel.text = "Max";
            BuyButton.GetComponent<UIButton>().isEnabled = false;
            BuyButton.GetComponent<BoxCollider>().enabled = false;
            if (!PlayerPrefs.HasKey("AccelMaxed"))
                PlayerPrefs.SetString("AccelMaxed", "Yes");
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
        // Credits must be strictly greater than the price, so an exact match opens the prompt
        // instead.
        if (TotalCredits > UpgradePrice)
        {
            AccelValue++;
            UpgradePrice += 150;
            PriceLabel.text = UpgradePrice.ToString();
            PlayerPrefs.SetInt(CarIndex + "Accel", AccelValue);
            if (AccelValue == 9)
            {
                PriceLabel.text = "Max";
                BuyButton.GetComponent<UIButton>().isEnabled = false;
                BuyButton.GetComponent<BoxCollider>().enabled = false;
                PlayerPrefs.SetString("AccelMaxed", "Yes");
            }
            // UpgradePrice has already been raised here, so UpgradePrice - 150 is the price before
            // the raise: at 950 the player pays 950, and the next level then costs 1100.
            TotalCredits -= UpgradePrice - 150;
            PlayerPrefs.SetInt("Money", TotalCredits);
            for (var i = 0; i < AccelValue; i++)
                Accel[i].spriteName = AccelOnSprite;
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
