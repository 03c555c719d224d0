// Stand-in for the app store's in-app billing: every purchase answers unpaid. Only a test's own
// call (PayNextPurchase) makes one purchase pay.
using System;

public static class Store
{
    public static bool Started { get; private set; }
    static bool payNext;

    internal static void PayNextPurchase() => payNext = true;

    public static void Start()
    {
        Started = true;
        Console.WriteLine("[store] started");
    }

    /// <summary>Asks the store for a product; true when it was paid for.</summary>
    public static bool Purchase(string productId)
    {
        bool paid = Started && payNext;
        payNext = false;
        Console.WriteLine($"[store] {productId}: " + (paid ? "paid" : "not paid"));
        return paid;
    }
}
