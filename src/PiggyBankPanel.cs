using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Piggy Bank standard IAP panel
/// </summary>
public class PiggyBankPanel : MonoBehaviour , IManageStart
{
    public static PiggyBankPanel instance;

    /// <summary>
    /// the minimum level for this section to be active
    /// </summary>
    public const int PiggyBankLevel = 45;

    /// <summary>
    /// max coins amount
    /// </summary>
    public const int MaxCoins = 100;

    /// <summary>
    /// should be 50
    /// for better communication with the manager script
    /// </summary>
    public const int MinCoinsCollect = 50;


    public List<GameObject> descriptionText;
    public List<GameObject> ButtonText;
    public Text CoinsText;

    public void ManageStart()
    {
        // instance is assigned only here, so it stays null until ManageStart runs.
        instance = this;

    }

    public int Priority()
    {
        return 0;
    }

    /// <summary>
    /// set the UI
    /// </summary>
    private void SetUI()
    {
        // An unset "pigc" key reads as 0. Below 50 shows the first text and close-only, 50 to 99
        // the second, and exactly 100 the third.
        int coins = GetCoins();

        //1st description
        descriptionText[0].SetActive(coins < MinCoinsCollect);

        //2st description
        descriptionText[1].SetActive(coins < MaxCoins && !(coins < MinCoinsCollect));

        //3rt description
        descriptionText[2].SetActive(coins == MaxCoins);

        //close only
        ButtonText[0].SetActive(coins < MinCoinsCollect);

        //Take coins
        ButtonText[1].SetActive(coins >= MinCoinsCollect);

        //update coins text
        CoinsText.text = coins < MaxCoins ? coins.ToString() + " Coins" : MaxCoins + " Full";
    }

    /// <summary>
    /// add coins to the panel
    /// </summary>
    /// <param name="amount">the amount of coins to add</param>
    public void AddCoins(int amount)
    {
        int coins = GetCoins();
        coins += amount;

        // Clamp so the saved total never exceeds MaxCoins, e.g. 90 + 25 = 115 is stored as 100.
        coins = coins > MaxCoins ? MaxCoins : coins;

        //save coins
        PlayerPrefs.SetInt("pigc", coins);

        //update ui
        SetUI();

    }

    /// <summary>
    /// get the coins amount
    /// </summary>
    /// <returns></returns>
    public int GetCoins()
    {
        //return coins
        return PlayerPrefs.GetInt("pigc");
    }

    /// <summary>
    /// checks if this coins was already taken or are not avaliable for this player (no ads/iap)
    /// </summary>
    /// <returns></returns>
    public bool GetIsClaimed()
    {
        // Also counts as claimed when IAP is inactive, so players without IAP never see the offer
        // as open.
        return (PlayerPrefs.GetInt("pigcl") == 1) || !AnalyticsHandler.instance.IsIAPActive();
    }

    /// <summary>
    /// retrun is the piggy bank is full or not
    /// </summary>
    /// <returns></returns>
    public bool GetIsFull()
    {
        // AddCoins clamps the total, so this is true only at exactly MaxCoins.
        return GetCoins() >= MaxCoins;
    }

    /// <summary>
    /// buy on click
    /// </summary>
    public void BuyOnClick()
    {
        //get coins 
        int coins = GetCoins();

        //close button
        if (coins < MinCoinsCollect)
        {
            // Below MinCoinsCollect the buy button only closes the panel and no purchase starts.
            Audio.instance.playSound("Click", 0.05f);
            Hide();
            return;
        }

        //on buy delegate
        System.Action onReward = () =>
        {
            //get diamonds from player prefs
            int diamonds = PlayerPrefs.GetInt("cur");

            //add diamonds
            diamonds += GetCoins();

            //save player prefs
            PlayerPrefs.SetInt("cur", diamonds);

            //update ui
            Hide();

            //no ads
            AdsManager.SetNoAds();

            //update common diamonds
            if (Common.instance != null)
                Common.instance.RefreshCurrency(GetCoins(), false);

            //save data in case
            PlayerPrefs.SetInt("pigcl", 1);

            //dissable map button
            if (PiggyBankMapButton.instance != null)
                PiggyBankMapButton.instance.gameObject.SetActive(false);

            // Logged inside the reward callback, so it runs only after Buy reports success.
            FirebaseImp.instance.LogEvent("iap_purchase", "pb", 2.99);

        };

        //buy
        IAPMobile.instance.Buy("pb", onReward);

    }

    /// <summary>
    /// show the panel
    /// </summary>
    public void Show()
    {
        //sound
        Audio.instance.playSound("Click", 0.05f);

        //show
        this.gameObject.SetActive(true);

        //update ui
        SetUI();
    }

    /// <summary>
    /// hide the panel
    /// </summary>
    public void Hide()
    {
        //sound
        Audio.instance.playSound("Click", 0.05f);

        //hide
        this.gameObject.SetActive(false);

        //game actions call the end
        GameActionManager.Next();
    }
}
