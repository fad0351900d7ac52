// Stand-in for the Google Analytics plug-in: its instance always exists, and there is no server,
// so each screen is printed.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title) { Console.WriteLine("analytics screen: " + title); }
}
