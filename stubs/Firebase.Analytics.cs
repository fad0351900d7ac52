// Stand-in for the Firebase Analytics SDK: there is no analytics server, so each event is printed.
using System;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public static void LogEvent(string name) { Console.WriteLine("analytics event: " + name); }
    }
}
