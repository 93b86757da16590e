// Stand-in for the app store's in-app billing, which can't be had here: every purchase answers
// unpaid. Only a test's own call may make it answer paid.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Tests")]

public static class Billing
{
    internal static bool answersPaid;

    public static void Purchase(string product, Action<bool> done)
    {
        Debug.Log("store: " + product + (answersPaid ? " paid" : " unpaid"));
        done(answersPaid);
    }
}
