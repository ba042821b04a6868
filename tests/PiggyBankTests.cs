/*
 * tests of the piggy bank panel: coins collected up to a cap of 100, the UI state they select, and
 * buying the bank through the Store stub. SceneTest resets the stub's Paid flag to false before
 * each test.
 */
using UnityEngine;
using Xunit;

public class PiggyBankTests : SceneTest
{
    PiggyBankPanel panel
    {
        get { return PiggyBankPanel.instance; }
    }

    /// <summary>
    /// state 0, 1 or 2 selects which of three description objects is active; button text 0 shows
    /// only in state 0, and text 1 in the other two.
    /// </summary>
    void AssertUi(int state, string coins)
    {
        for (int i = 0; i < 3; i++)
            Assert.Equal(i == state, panel.descriptionText[i].activeSelf);
        Assert.Equal(state == 0, panel.ButtonText[0].activeSelf);
        Assert.Equal(state > 0, panel.ButtonText[1].activeSelf);
        Assert.Equal(coins, panel.CoinsText.text);
    }

    [Fact]
    public void PaidPurchaseGivesTheCoins()
    {
        panel.Show();
        panel.AddCoins(60);
        // with Paid set, the purchase is expected to move the coins to the cur pref and the
        // currency text, hide the panel and its map button, and log the purchase event.
        Store.Paid = true;

        panel.BuyOnClick();

        Assert.Equal(60, PlayerPrefs.GetInt("cur"));
        Assert.Equal("60", Common.instance.CurrencyText.text);
        Assert.False(panel.gameObject.activeSelf);
        Assert.True(panel.GetIsClaimed());
        Assert.False(PiggyBankMapButton.instance.gameObject.activeSelf);
        Assert.Contains("Firebase event: iap_purchase pb=2.99", log.ToString());
        // a paid purchase must also turn off interstitials.
        AdsManager.ShowInterstitial();
        Assert.DoesNotContain("interstitial shown", log.ToString());
    }

    [Fact]
    public void UiFollowsTheCoinsClampedAtHundred()
    {
        panel.Show();
        // 0 coins gives state 0, 60 gives state 1, and 60 + 70 = 130 is clamped to 100, which is
        // state 2 and reads Full.
        AssertUi(0, "0 Coins");
        panel.AddCoins(60);
        AssertUi(1, "60 Coins");
        Assert.False(panel.GetIsFull());
        panel.AddCoins(70);
        AssertUi(2, "100 Full");
        Assert.Equal(100, panel.GetCoins());
        Assert.True(panel.GetIsFull());
    }

    [Fact]
    public void UnpaidPurchaseChangesNothing()
    {
        panel.Show();
        panel.AddCoins(60);

        // Paid is still false from the base constructor, so the purchase fails and nothing
        // changes.
        panel.BuyOnClick();

        Assert.Equal(0, PlayerPrefs.GetInt("cur"));
        Assert.True(panel.gameObject.activeSelf);
        Assert.False(panel.GetIsClaimed());
    }

    [Fact]
    public void BuyBelowFiftyClosesAndRunsTheNextGameAction()
    {
        bool next = false;
        GameActionManager.Add(() => next = true);
        panel.Show();
        panel.AddCoins(49);

        // with 49 coins the buy only closes the panel and runs the queued game action; the store
        // is never reached, so nothing logs Store.
        panel.BuyOnClick();

        Assert.False(panel.gameObject.activeSelf);
        Assert.True(next);
        Assert.DoesNotContain("Store", log.ToString());
    }

    [Fact]
    public void ClaimedWhenIapIsOff()
    {
        Assert.False(panel.GetIsClaimed());
        // with IAP off the bank counts as claimed even though nothing was bought.
        AnalyticsHandler.instance.IAPActive = false;
        Assert.True(panel.GetIsClaimed());
    }
}
