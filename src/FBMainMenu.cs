using UnityEngine;

/// <summary>
/// Shares the game's store page on Facebook through the web share link.
/// </summary>
public class FBMainMenu : MonoBehaviour
{

    public static FBMainMenu Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ShareLevelCompleteNormal()
    {
        // The store page's id is the package name that the billing SKUs start with.
        string sku = InAppPurchaseManager.allSkus[0];
        string storePage = "https://play.google.com/store/apps/details?id=" + sku.Substring(0, sku.LastIndexOf('.'));
        Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=" + System.Uri.EscapeDataString(storePage));
    }
}
