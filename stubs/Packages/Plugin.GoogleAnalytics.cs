// Stand-in for the Plugin.GoogleAnalytics package: the analytics service. Nothing is sent;
// each hit is written to the trace listeners, where a developer can read it.
using System;
using System.Diagnostics;

namespace Plugin.GoogleAnalytics
{
    public class Tracker
    {
        public void SendView(string screenName)
        {
            Trace.WriteLine("analytics view: " + screenName);
        }

        public void SendEvent(string category, string action)
        {
            Trace.WriteLine("analytics event: " + category + " " + action);
        }

        public void SendException(Exception exception, bool isFatal)
        {
            SendException(exception?.ToString(), isFatal);
        }

        public void SendException(string description, bool isFatal)
        {
            Trace.WriteLine("analytics exception: " + description);
        }
    }

    public class GoogleAnalytics
    {
        public static GoogleAnalytics Current { get; } = new GoogleAnalytics();

        public Tracker Tracker { get; } = new Tracker();
    }

    public class GAServiceManager
    {
        public static GAServiceManager Current { get; } = new GAServiceManager();

        public event EventHandler PayloadSent;
        public event EventHandler PayloadFailed;
        public event EventHandler PayloadMalformed;
    }
}
