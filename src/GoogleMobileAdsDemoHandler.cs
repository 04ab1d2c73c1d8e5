using UnityEngine;

using GoogleMobileAds.Api;

// Example IInAppPurchaseHandler implementation.
public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
    // Constant skus created in the Android Developer console.
    readonly string[] validSkus = { "android.test.purchased" };

    // This method is called on every purchase completed.
    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        // Mark the purchase as complete.
        result.FinishPurchase();
        GoogleMobileAdsDemoScript.OutputMessage =
                    "Purchase Succeeded! Credit user here.";
    }

    // This method is called when the user attempts to purchase.
    // Return true to complete the purchase or false to cancel it.
    public bool IsValidPurchase(string sku)
    {
        // Only an exact, case-sensitive match counts. Anything else, including null, is refused.
        foreach (string validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }

        return false;
    }

    // Return your Android public key which can be found in your Android
    // Developer console.
    public string AndroidPublicKey
    {
        get { return null; }
    }
}
