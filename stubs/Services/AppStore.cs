// Plain stand-in for the app store's billing service: it always answers unpaid (a purchase fails,
// a restore finds nothing). Only a test's own call to AnswerPaidForTest makes it answer paid.
using System;

public static class AppStore
{
    static bool paid;

    public static void AnswerPaidForTest(bool value) { paid = value; }

    /// <summary>Whether the purchase went through.</summary>
    public static bool Purchase(string productId)
    {
        Console.WriteLine("AppStore: purchase " + productId + (paid ? " paid" : " failed"));
        return paid;
    }

    /// <summary>Whether the store holds an earlier purchase of the product.</summary>
    public static bool Restore(string productId)
    {
        Console.WriteLine("AppStore: restore " + productId + (paid ? " found" : " found nothing"));
        return paid;
    }
}
