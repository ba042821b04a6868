// stand-in for the app store's billing service, not rebuilt: every purchase comes back unpaid,
// unless a test's own call sets Paid
public static class Store
{
    /// <summary>
    /// set by a test only
    /// </summary>
    public static bool Paid;

    public static void Purchase(string productId, System.Action<bool> onResult)
    {
        System.Console.WriteLine("Store: " + productId + (Paid ? " paid" : " not paid"));
        onResult(Paid);
    }
}
