// Stand-in for the Plugin.Connectivity package: the phone's network state. The phone this
// machine stands in for is online.
namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Abstractions.IConnectivity Current { get; } = new DeviceConnectivity();

        class DeviceConnectivity : Abstractions.IConnectivity
        {
            public bool IsConnected => true;
        }
    }
}
