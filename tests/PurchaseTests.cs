/*
 * Checks the No Ads purchase flow from the menu: the price label, a failed buy, restore, the
 * no-internet message, a completed purchase and the buttons that depend on the platform. Outcomes
 * are read from log lines the game writes, and state from the IAP statics and the ad banner.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class PurchaseTests
{
    [Fact]
    public void TheStoreAnswersUnpaidAndRestoreReports()
    {
        Play.Menu();
        // The label must show the store's localized price string for the No Ads product.
        Assert.Equal(IAP.m_Controller.products.WithID("No Ads").metadata.localizedPriceString, Play.Get<Text>("Price").text);
        Play.Do("click NoAds");
        // A failed buy logs both the failure and its analytics event, shows an interstitial and
        // clears the in-progress flag, so another purchase can start.
        Assert.True(Play.Logged("Purchase failed: No Ads"));
        Assert.True(Play.Logged("Analytics: InappPurchaseFailed No Ads"));
        Assert.True(Play.Logged("Interstitial shown"));
        Assert.False(IAP.m_PurchaseInProgress);
        // After the two restore clicks the log holds one more No Ads failure and two restored-True
        // analytics lines. Ads stay enabled.
        Play.Do("click RemoveAdsMenu", "click Restore", "click Restore2");
        Assert.Equal(2, Play.Log.Count(l => l.text == "Purchase failed: No Ads"));
        Assert.Equal(2, Play.Log.Count(l => l.text == "Analytics: InappPurchaseRestored True"));
        Assert.False(AMEvents.Ad.Banner.IsAdDisabled());
    }

    [Fact]
    public void WithoutInternetTheMessageShowsAndItsButtonClosesIt()
    {
        Play.Menu();
        // Offline, the buy click shows NoInternet instead of reaching the store.
        Play.Do("internet off", "click NoAds");
        var message = Play.Find("NoInternet");
        Assert.True(message.activeSelf);
        Assert.False(Play.Logged("Purchase failed: No Ads"));
        // Escape is reported as handled and closes the message.
        Assert.True(Commands.Run("key Escape"));
        Assert.False(message.activeSelf);
        Play.Do("cross");
        Assert.True(message.activeSelf);
    }

    [Fact]
    public void ACompletedPurchaseDisablesAdsAndAnimatesTheButton()
    {
        Play.Menu();
        // Hands a No Ads purchase straight to the handler. The wait lets the button animation
        // finish: the price ends at scale zero and the icon at full scale.
        IAP.instance.ProcessPurchase(new PurchaseEventArgs(IAP.m_Controller.products.WithID("No Ads")));
        Play.Do("wait 2");
        Assert.True(AMEvents.Ad.Banner.IsAdDisabled());
        Assert.True(Play.Logged("Analytics: InappPurchaseCompleted No Ads"));
        Assert.Null(Play.Find("RemoveAdsMenu"));
        Assert.Equal(Vector3.zero, Play.Find("Price").transform.localScale);
        Assert.Equal(Vector3.one, Play.Find("Icon").transform.localScale);
    }

    [Fact]
    public void GoogleBuildsHideTheRestoreButtonsAndTheBanner()
    {
        // The platform is set before the scenes load. On Android the restore and banner objects
        // are absent while NoAds remains.
        Play.Boot(() => { Application.platform = RuntimePlatform.Android; PlayerPrefs.SetInt("tutorialComplete", 1); });
        Assert.Null(Play.Find("Restore"));
        Assert.Null(Play.Find("Restore2"));
        Assert.Null(Play.Find("Banner"));
        Assert.NotNull(Play.Find("NoAds"));
    }
}
