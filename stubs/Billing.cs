// Stand-in for the app store's in-app billing service. It answers unpaid to every purchase; only a
// test's own call may set it to paid.
public static class InAppBilling
{
    static bool paid;

    /// <summary>Asks the store for a product; true only when it was paid for.</summary>
    public static bool Purchase(string productId) { return paid; }

    /// <summary>For a test alone: makes every purchase after it come back paid (or unpaid again).</summary>
    public static void SetPaidForTest(bool value) { paid = value; }
}
