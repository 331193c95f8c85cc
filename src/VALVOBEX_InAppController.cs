using UnityEngine;

/// <summary>
/// Buys and restores the in-app products through the app store. Product 0 removes the ads: once
/// bought or restored, RemoveAds is 1 and the ads are hidden.
/// </summary>
public class VALVOBEX_InAppController
{
    private static VALVOBEX_InAppController instance;
    private readonly string[] products = { "remove_ads" };

    public static VALVOBEX_InAppController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new VALVOBEX_InAppController();
            }
            return instance;
        }
    }

    public void BuyInAppProduct(int index)
    {
        if (AppStore.Purchase(products[index]))
        {
            Grant(index);
        }
        else
        {
            Debug.Log("Purchase failed: " + products[index]);
        }
    }

    public void RestorePurchases()
    {
        for (int i = 0; i < products.Length; i++)
        {
            if (AppStore.Restore(products[i]))
            {
                Grant(i);
            }
        }
    }

    private void Grant(int index)
    {
        if (index == 0)
        {
            Preferences.Instance.RemoveAds = 1;
            ConsoliAds.Instance.hideAds = true;
        }
    }
}
