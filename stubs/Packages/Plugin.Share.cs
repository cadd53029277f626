// Stand-in for the Plugin.Share package: the phone's share sheet. What would be shared is
// printed on the phone's screen (standard output) as "SHARE <text>".
using System;
using System.Threading.Tasks;
using Plugin.Share.Abstractions;

namespace Plugin.Share.Abstractions
{
    public class ShareMessage
    {
        public string Title { get; set; }
        public string Text { get; set; }
    }
}

namespace Plugin.Share
{
    public class ShareSheet
    {
        public Task<bool> Share(ShareMessage message)
        {
            Console.WriteLine("SHARE " + message.Text);
            return Task.FromResult(true);
        }
    }

    public static class CrossShare
    {
        public static ShareSheet Current { get; } = new ShareSheet();
    }
}
