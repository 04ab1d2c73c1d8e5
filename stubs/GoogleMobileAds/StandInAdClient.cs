// A stand-in for the mobile ads SDK's platform client, which is not part of this project and
// reaches no ad server: an ad loads at once, and showing, hiding and destroying change only this
// client's state. Billing answers unpaid: it keeps the purchase listener and key but never
// completes a purchase.
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    internal class StandInAdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        private readonly IAdListener listener;
        private bool loaded;

        public StandInAdClient(IAdListener listener)
        {
            this.listener = listener;
        }

        public bool Shown { get; private set; }

        public IInAppPurchaseListener PurchaseListener { get; private set; }

        public string AndroidPublicKey { get; private set; }

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void CreateInterstitialAd(string adUnitId)
        {
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            listener.FireAdLoaded();
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void ShowBannerView()
        {
            Shown = true;
        }

        public void ShowInterstitial()
        {
            Shown = true;
        }

        public void HideBannerView()
        {
            Shown = false;
        }

        public void DestroyBannerView()
        {
            loaded = false;
            Shown = false;
        }

        public void DestroyInterstitial()
        {
            loaded = false;
            Shown = false;
        }

        public void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey)
        {
            PurchaseListener = listener;
            AndroidPublicKey = androidPublicKey;
        }
    }
}
