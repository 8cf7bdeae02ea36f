// Stand-in for the in-app billing plugin. No store can be reached here: nothing is ever paid for,
// so nothing is granted or restored.
using UnityEngine;

public static class IAPPlugin
{
    public static void BuyProduct(string productId)
    {
        Engine.Out.WriteLine("purchase: nothing bought (" + productId + ")");
    }

    public static void RestorePurchases()
    {
        Engine.Out.WriteLine("purchase: nothing restored");
    }
}
