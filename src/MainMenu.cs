/*
 * Runs the main menu: on start it requests and shows a top banner ad and fills the rank and cash
 * labels from PlayerPrefs, then refreshes the cash label every frame. Next and Previous cycle
 * playerIndex through the planes, point the FlightView camera at the chosen one, and show its
 * settings panel plus a buy button if it is not owned. Buying deducts cash and sets a Plane2Sold
 * or Plane3Sold flag, which PlayButton checks before loading the level selection scene. Ad
 * callbacks only log.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GoogleMobileAds.Api;


public class MainMenu : MonoBehaviour {

    private BannerView bannerView;
    /// <summary>
    /// Assigned only by RequestInterstitial, which must run before ShowInterstitial reads it.
    /// </summary>
    private InterstitialAd interstitial;

    /// <summary>
    /// Its FlightView Target is the plane on display; SwitchCameras compares it with Planes to pick
    /// a front camera.
    /// </summary>
    public GameObject FlightCamera;

    /// <summary>
    /// Index of the plane on display, from 0 up to Planes.Length - 1; starts at 0, the plane that
    /// needs no purchase.
    /// </summary>
    private int playerIndex;

    public GameObject[] Planes;

    /// <summary>
    /// Parallel to Planes: FrontCameras[i] is the front camera for Planes[i].
    /// </summary>
    public GameObject[] FrontCameras;

    /// <summary>
    /// Static, so the chosen index stays set after LoadScene replaces this scene.
    /// </summary>
    public static int SelectedPlane;

    /// <summary>
    /// Entry i is the settings panel for plane i; the switch methods hard-code three entries.
    /// </summary>
    public Image[] planeSettings;
    /// <summary>
    /// planePrices[0] buys plane 1 (Plane2Sold) and planePrices[1] buys plane 2 (Plane3Sold).
    /// </summary>
    public Button[] planePrices;

    private int cheatCount;

	// Use this for initialization
	void Start () {
        // RequestBanner assigns bannerView, so it must come before Show or Show would hit a null
        // field.
        RequestBanner();
        bannerView.Show();

        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows rank 0 and cash 0.
        GameObject.Find("RankText").GetComponent<Text>().text = (PlayerPrefs.GetInt("rank")).ToString();

        GameObject.Find("CurrencyText").GetComponent<Text>().text = (PlayerPrefs.GetInt("cash")).ToString();
    }
	
	// Update is called once per frame
	void Update () {
        // Reread each frame so purchases and myCurrencyBtn bonuses appear without any other
        // refresh.
        GameObject.Find("CurrencyText").GetComponent<Text>().text = (PlayerPrefs.GetInt("cash")).ToString();

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void PlayButton()
    {
        // SelectedPlane is updated even when the plane below turns out to be locked.
        SelectedPlane = playerIndex;

        // Plane 1 needs Plane2Sold and plane 2 needs Plane3Sold; plane 0 always loads, and a
        // locked plane does nothing.
        if(SelectedPlane == 1 && PlayerPrefs.GetInt("Plane2Sold") == 1)
        {
            SceneManager.LoadScene("AttackLevelSelection");
        }
        if(SelectedPlane == 2 && PlayerPrefs.GetInt("Plane3Sold") == 1)
        {
            SceneManager.LoadScene("AttackLevelSelection");
        }

        if (SelectedPlane == 0)
        {
            SceneManager.LoadScene("AttackLevelSelection");
        }
    }

    public void NextButton()
    {
        // Every front camera is turned off first so no cockpit view stays on for the plane being
        // left.
        foreach(var player in FrontCameras)
        {
            player.gameObject.GetComponent<Camera>().enabled = false;
        }
        FlightCamera.GetComponent<FlightView>().Target = SwitchPlayerNext();
    }

    public void PreviousButton()
    {
        foreach (var player in FrontCameras)
        {
            player.gameObject.GetComponent<Camera>().enabled = false;
        }
        FlightCamera.GetComponent<FlightView>().Target = SwitchPlayerPrevious();
    }

    GameObject SwitchPlayerNext()
    {
        // All three panels hide; the one for the new index is shown after the price checks.
        planeSettings[0].gameObject.SetActive(false);
        planeSettings[1].gameObject.SetActive(false);
        planeSettings[2].gameObject.SetActive(false);

        playerIndex++;
        // Wraps past the last plane to 0; plane 0 has no price, so both buy buttons hide.
        if (playerIndex >= Planes.Length)
        {
            playerIndex = 0;
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }

        // For planes 1 and 2 the Sold flag picks the buttons: unowned shows only that plane's
        // button, owned hides both. Example: index 2 with Plane3Sold 0 shows planePrices[1].
        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(true);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(true);
        }

        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }

        planeSettings[playerIndex].gameObject.SetActive(true);

        return Planes[playerIndex].gameObject;
    }

    GameObject SwitchPlayerPrevious()
    {
        planeSettings[0].gameObject.SetActive(false);
        planeSettings[1].gameObject.SetActive(false);
        planeSettings[2].gameObject.SetActive(false);

        // From 0 it jumps to 3 so the decrement lands on 2, the last of three planes; from 2 it
        // goes to 1, from 1 to 0.
        if(playerIndex == 0)
        {
            playerIndex = 3;
        }

        playerIndex--;
        // Holds only at 0 here; as going forward, plane 0 hides both buy buttons.
        if (playerIndex <= 0)
        {
            playerIndex = 0;
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        planeSettings[playerIndex].gameObject.SetActive(true);

        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(true);
            planePrices[1].gameObject.SetActive(false);
        }

        if(playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(true);
        }

        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }

        return Planes[playerIndex].gameObject;
    }

    public void SwitchCameras()
    {
        // Each block matches the flight camera's target against one plane, turns off the other two
        // front cameras, then toggles that plane's own. Example: viewing Planes[1] with
        // FrontCameras[1] off turns it on, and a second press turns it off. A target matching no
        // plane changes nothing.
        if (FlightCamera.GetComponent<FlightView>().Target == Planes[0].gameObject)
        {
            if (FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = false;
            }
            
            if(FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = false;
            }

            if (!FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = true;
            }
            else if (FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = false;
            }
        }
        if (FlightCamera.GetComponent<FlightView>().Target == Planes[1].gameObject)
        {
            if (FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = false;
            }

            if (FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = false;
            }
            if (!FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = true;
            }
            else if (FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = false;
            }
        }
        if (FlightCamera.GetComponent<FlightView>().Target == Planes[2].gameObject)
        {
            if (FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = false;
            }

            if (FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = false;
            }
            if (!FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = true;
            }
            else if (FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = false;
            }
        }
    }

    public void btnPlane2Price()
    {
        Debug.Log("priceClicked");
        // With 6000 cash the balance becomes 1000 and the button hides; below 5000 nothing
        // changes.
        if( PlayerPrefs.GetInt("cash") >= 5000)
        {
            PlayerPrefs.SetInt("cash", (PlayerPrefs.GetInt("cash") - 5000));

            planePrices[0].gameObject.SetActive(false);

            // This flag is what PlayButton and the switch methods read to treat plane 1 as owned.
            PlayerPrefs.SetInt("Plane2Sold", 1);
        }
    }

    public void btnPlane3Price()
    {
        // Same rule as btnPlane2Price at 7500 for plane 2: 8000 cash leaves 500.
        if (PlayerPrefs.GetInt("cash") >= 7500)
        {
            PlayerPrefs.SetInt("cash", (PlayerPrefs.GetInt("cash") - 7500));

            planePrices[1].gameObject.SetActive(false);

            PlayerPrefs.SetInt("Plane3Sold", 1);
        }
    }

    public void myCurrencyBtn()
    {
        cheatCount++;
        
        // Every tenth press (10, 20, 30 and so on) adds 1000 cash; the other presses only count.
        if(cheatCount % 10 == 0)
        {
            PlayerPrefs.SetInt("cash", (PlayerPrefs.GetInt("cash") + 1000));
        }
    }


    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
        // Handlers are attached before LoadAd so events raised by this load reach them.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Called when an ad request has successfully loaded.
        bannerView.AdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.AdOpened += this.HandleAdOpened;
        // Called when the ad is about to close.
        bannerView.AdClosing += this.HandleAdClosing;
        // Called when the user returned from the app after an ad click.
        bannerView.AdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.AdLeftApplication += this.HandleAdLeftApplication;

        // Create an ad request.
        AdRequest request = createAdRequest();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    private void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
        // Builds the interstitial, subscribes the logging handlers, attaches a
        // GoogleMobileAdsDemoHandler for purchases inside the ad, then starts the load.
        interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        interstitial.AdLoaded += HandleInterstitialLoaded;
        interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
        interstitial.AdOpened += HandleInterstitialOpened;
        interstitial.AdClosing += HandleInterstitialClosing;
        interstitial.AdClosed += HandleInterstitialClosed;
        interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

        // Enable In-App Purchase for Interstitial Ads.
        GoogleMobileAdsDemoHandler googleMobileAdsDemoHandler = new GoogleMobileAdsDemoHandler();
        interstitial.SetInAppPurchaseHandler(googleMobileAdsDemoHandler);

        // Load an interstitial ad
        interstitial.LoadAd(createAdRequest());
    }

    private AdRequest createAdRequest()
    {
        // Each call builds a fresh request with the listed test devices and the keyword, gender,
        // birthday, child-directed flag and extra.
        return new AdRequest.Builder()
            .AddTestDevice("SIMULATOR")
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new System.DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    private void ShowInterstitial()
    {
        // Show runs only once loading has finished; otherwise it just logs, and retrying is left
        // to the caller.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }

    #region Banner callback handlers

    /// <summary>
    /// The banner handlers only print; RequestBanner subscribes them.
    /// </summary>
    public void HandleAdLoaded(object sender, System.EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the failure text from the ad client.
        print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public void HandleAdOpened(object sender, System.EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, System.EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, System.EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    /// <summary>
    /// The interstitial handlers mirror the banner ones and only print; RequestInterstitial
    /// subscribes them.
    /// </summary>
    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleInterstitialOpened(object sender, System.EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, System.EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion
}
