// Plain stand-in for the phone's review prompt of the native plug-in: prints that it was asked.
using System;

public static class NPBinding
{
    public static readonly UtilityBinding Utility = new UtilityBinding();

    public class UtilityBinding
    {
        public readonly RateMyAppBinding RateMyApp = new RateMyAppBinding();
    }

    public class RateMyAppBinding
    {
        public void AskForReviewNow() { Console.WriteLine("RateMyApp: review asked for"); }
    }
}
