// Stand-in for the Plugin.FirebasePushNotification package: the push service. It keeps the
// topics the app subscribes to; no message ever arrives on this machine.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.FirebasePushNotification
{
    public class FirebasePushNotificationTokenEventArgs : EventArgs
    {
        public string Token { get; set; }
    }

    public class FirebasePushNotificationDataEventArgs : EventArgs
    {
        public IDictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
    }

    public class FirebasePushNotificationResponseEventArgs : EventArgs
    {
        public IDictionary<string, object> Data { get; set; } = new Dictionary<string, object>();
        public string Identifier { get; set; }
    }

    public class PushNotifications
    {
        readonly List<string> topics = new List<string>();

        /// <summary>
        /// This stub never issues a token, so OnTokenRefresh never fires; the plugin raises it once
        /// registered.
        /// </summary>
        public event EventHandler<FirebasePushNotificationTokenEventArgs> OnTokenRefresh;
        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationReceived;
        public event EventHandler<FirebasePushNotificationResponseEventArgs> OnNotificationOpened;
        public event EventHandler<FirebasePushNotificationDataEventArgs> OnNotificationDeleted;

        public string[] SubscribedTopics
        {
            get { lock (topics) return topics.ToArray(); }
        }

        public void Subscribe(string topic)
        {
            lock (topics)
                if (!topics.Contains(topic))
                    topics.Add(topic);
        }

        public Task RegisterForPushNotifications()
        {
            return Task.CompletedTask;
        }
    }

    public static class CrossFirebasePushNotification
    {
        public static PushNotifications Current { get; } = new PushNotifications();
    }
}
