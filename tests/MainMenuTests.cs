/*
 * Drives the MainMenu and AttackLevelSelection scenes through the SceneTest helpers. The tests
 * check the rank and cash texts, plane browsing with wraparound, cockpit cameras, buying planes
 * with saved cash, the repeated currency tap, the scene changes on Play and on a difficulty
 * choice, and the ad and purchase demo. A scene change is checked by finding an object of the next
 * scene with GameObject.Find.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    /// <summary>
    /// Output captures the console during the load, which is where the banner's loaded event is
    /// logged.
    /// </summary>
    [Fact]
    public void MenuStartShowsSavedRankAndCashAndLoadsTheBanner()
    {
        PlayerPrefs.SetInt("rank", 3);
        PlayerPrefs.SetInt("cash", 1200);

        string output = Output(() => Load("MainMenu"));

        Assert.Equal("3", TextOf("RankText"));
        Assert.Equal("1200", TextOf("CurrencyText"));
        Assert.Contains("HandleAdLoaded event received.", output);
    }

    /// <summary>
    /// Cash saved after the load reaches the text on the next frame. Quitting needs Escape to be
    /// held during a frame.
    /// </summary>
    [Fact]
    public void CashFollowsSavedCashAndEscapeQuits()
    {
        Load("MainMenu");
        PlayerPrefs.SetInt("cash", 700);
        Frames(1);
        Assert.Equal("700", TextOf("CurrencyText"));
        Assert.False(Engine.HasQuit);

        Engine.Hold(KeyCode.Escape);
        Frames(1);
        Assert.True(Engine.HasQuit);
    }

    /// <summary>
    /// Next steps from plane 0 to 1, to 2 and back to 0, and turns off the first plane's cockpit
    /// camera. It shows the price button only for the plane shown while that plane is unsold, and
    /// never one for the first plane.
    /// </summary>
    [Fact]
    public void NextWrapsOverThePlanesWithTheirPanelsAndBuyButtons()
    {
        Load("MainMenu");
        Get<Camera>("FighterCockpit").enabled = true;

        Send("MainMenu", "NextButton");
        AssertShown(1, "Plane2Price");
        Assert.False(Get<Camera>("FighterCockpit").enabled);
        Send("MainMenu", "NextButton");
        AssertShown(2, "Plane3Price");
        Send("MainMenu", "NextButton");
        AssertShown(0, null);
    }

    /// <summary>
    /// Previous wraps from plane 0 to plane 2. With Plane3Sold saved as 1, no price button shows
    /// for that plane.
    /// </summary>
    [Fact]
    public void PreviousWrapsFromTheFirstPlaneToTheLastAndASoldPlaneHasNoBuyButton()
    {
        PlayerPrefs.SetInt("Plane3Sold", 1);
        Load("MainMenu");

        Send("MainMenu", "PreviousButton");
        AssertShown(2, null);
        Send("MainMenu", "PreviousButton");
        AssertShown(1, "Plane2Price");
    }

    /// <summary>
    /// With plane 1 shown and the first cockpit on, one switch leaves only FighterF15's cockpit on,
    /// and a second switch turns it off.
    /// </summary>
    [Fact]
    public void SwitchCamerasTogglesTheCockpitOfThePlaneShown()
    {
        Load("MainMenu");
        Send("MainMenu", "NextButton");
        Get<Camera>("FighterCockpit").enabled = true;

        Send("MainMenu", "SwitchCameras");
        Assert.Equal(new[] { false, true, false }, Cockpits());
        Send("MainMenu", "SwitchCameras");
        Assert.Equal(new[] { false, false, false }, Cockpits());
    }

    /// <summary>
    /// 12500 cash buys both planes and leaves 0, so the two prices add up to 12500.
    /// </summary>
    [Fact]
    public void BuyingPlanesTakesTheCashAndSavesThemSold()
    {
        PlayerPrefs.SetInt("cash", 12500);
        Load("MainMenu");

        Send("MainMenu", "btnPlane2Price");
        Send("MainMenu", "btnPlane3Price");

        Assert.Equal(0, PlayerPrefs.GetInt("cash"));
        Assert.Equal(1, PlayerPrefs.GetInt("Plane2Sold"));
        Assert.Equal(1, PlayerPrefs.GetInt("Plane3Sold"));
    }

    /// <summary>
    /// Previous shows plane 3. 7499 is short of its price, so the cash, the sold flag and the price
    /// button all stay as they were.
    /// </summary>
    [Fact]
    public void TooLittleCashBuysNothing()
    {
        PlayerPrefs.SetInt("cash", 7499);
        Load("MainMenu");
        Send("MainMenu", "PreviousButton");

        Send("MainMenu", "btnPlane3Price");

        Assert.Equal(7499, PlayerPrefs.GetInt("cash"));
        Assert.Equal(0, PlayerPrefs.GetInt("Plane3Sold"));
        Assert.True(Object("Plane3Price").activeSelf);
    }

    /// <summary>
    /// The expected cash uses integer division: taps 1 to 9 expect 0, tap 10 expects 1000 and tap
    /// 20 expects 2000.
    /// </summary>
    [Fact]
    public void OnlyEveryTenthTapOnTheCurrencyAddsOneThousand()
    {
        Load("MainMenu");
        for (int tap = 1; tap <= 20; tap++)
        {
            Send("MainMenu", "myCurrencyBtn");
            Assert.Equal(tap / 10 * 1000, PlayerPrefs.GetInt("cash"));
        }
    }

    [Fact]
    public void PlayLoadsTheLevelSelectionForTheFirstPlane()
    {
        Load("MainMenu");
        Send("MainMenu", "PlayButton");
        Assert.NotNull(GameObject.Find("AttackLevel"));
    }

    /// <summary>
    /// Play on the unsold plane 2 leaves the menu loaded. Once Plane2Sold is saved, the same Play
    /// loads the level selection and records plane 1.
    /// </summary>
    [Fact]
    public void ALockedPlaneStaysAndASoldOneStarts()
    {
        Load("MainMenu");
        Send("MainMenu", "NextButton");

        Send("MainMenu", "PlayButton");
        Assert.NotNull(GameObject.Find("MainMenu"));

        PlayerPrefs.SetInt("Plane2Sold", 1);
        Send("MainMenu", "PlayButton");
        Assert.NotNull(GameObject.Find("AttackLevel"));
        Assert.Equal(1, MainMenu.SelectedPlane);
    }

    /// <summary>
    /// The difficulty name is passed as the message argument.
    /// </summary>
    [Fact]
    public void ChoosingADifficultySetsTheLevelAndLoadsGamePlay()
    {
        Load("AttackLevelSelection");
        Send("AttackLevel", "LevelButton", "Hard");
        Assert.Equal("Hard", AttackLevelScript.Level);
        Assert.NotNull(GameObject.Find("GameManager"));
    }

    /// <summary>
    /// The ad messages must leave OutputMessage null. The product id comparison is exact, so a
    /// change of letter case or null is rejected. A finished purchase is marked finished and sets
    /// the success message.
    /// </summary>
    [Fact]
    public void OnlyTheTestSkuIsValidAndAFinishedPurchaseIsFinished()
    {
        GoogleMobileAdsDemoScript.OutputMessage = null;
        Load("MainMenu");
        string output = Output(() =>
        {
            Send("MainMenu", "RequestInterstitial");
            Send("MainMenu", "ShowInterstitial");
        });
        Assert.Contains("HandleInterstitialLoaded event received.", output);
        Assert.Null(GoogleMobileAdsDemoScript.OutputMessage);

        GoogleMobileAdsDemoHandler handler = new GoogleMobileAdsDemoHandler();
        Assert.True(handler.IsValidPurchase("android.test.purchased"));
        Assert.False(handler.IsValidPurchase("android.test.Purchased"));
        Assert.False(handler.IsValidPurchase(null));

        Purchase purchase = new Purchase();
        handler.OnInAppPurchaseFinished(purchase);
        Assert.True(purchase.Finished);
        Assert.Equal("Purchase Succeeded! Credit user here.", GoogleMobileAdsDemoScript.OutputMessage);
    }

    /// <summary>
    /// Checks that the flight camera targets the plane, that only its Settings panel is active, and
    /// that only the named price button is active; null means no price button.
    /// </summary>
    private static void AssertShown(int plane, string buyButton)
    {
        Assert.Same(Object(Planes[plane]), Get<FlightView>("FlightCamera").Target);
        Assert.Equal(Planes.Select((name, i) => i == plane), Planes.Select(name => Object(name + "Settings").activeSelf));
        Assert.Equal(buyButton == "Plane2Price", Object("Plane2Price").activeSelf);
        Assert.Equal(buyButton == "Plane3Price", Object("Plane3Price").activeSelf);
    }

    private static bool[] Cockpits()
    {
        return Planes.Select(name => Get<Camera>(name + "Cockpit").enabled).ToArray();
    }

    /// <summary>
    /// Stands in for a purchase result with the accepted product id, and records whether
    /// FinishPurchase was called.
    /// </summary>
    private class Purchase : IInAppPurchaseResult
    {
        public bool Finished;

        public string ProductId
        {
            get { return "android.test.purchased"; }
        }

        public void FinishPurchase()
        {
            Finished = true;
        }
    }
}
