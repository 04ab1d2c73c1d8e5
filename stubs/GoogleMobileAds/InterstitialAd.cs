// A stand-in for the mobile ads SDK's interstitial, which is not part of this project: it works
// through the stand-in client, which serves no real ad and completes no purchase.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class InterstitialAd : AdEvents, IInAppPurchaseListener
    {
        private readonly IGoogleMobileAdsInterstitialClient client;
        private IInAppPurchaseHandler handler;

        public InterstitialAd(string adUnitId)
        {
            client = new StandInAdClient(this);
            client.CreateInterstitialAd(adUnitId);
        }

        public void SetInAppPurchaseHandler(IInAppPurchaseHandler handler)
        {
            this.handler = handler;
            client.SetInAppPurchaseParams(this, handler.AndroidPublicKey);
        }

        public void LoadAd(AdRequest request)
        {
            client.LoadAd(request);
        }

        public bool IsLoaded()
        {
            return client.IsLoaded();
        }

        public void Show()
        {
            client.ShowInterstitial();
        }

        void IInAppPurchaseListener.FireOnInAppPurchaseFinished(IInAppPurchaseResult result)
        {
            handler.OnInAppPurchaseFinished(result);
        }

        bool IInAppPurchaseListener.FireIsValidPurchase(string sku)
        {
            return handler.IsValidPurchase(sku);
        }
    }
}
