// Stand-in for the ads SDK (UnityEngine.Advertisements): there is no ad service, so an ad that
// would show is printed.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) { Console.WriteLine("ad: " + placementId + " would show"); }
    }
}
