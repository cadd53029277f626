// Stand-in for the Plugin.Permissions package: the phone's runtime permissions. Nothing is
// granted until the app asks; the person then allows what is asked.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Contacts
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }
}

namespace Plugin.Permissions
{
    public class DevicePermissions
    {
        readonly Dictionary<Permission, PermissionStatus> statuses = new Dictionary<Permission, PermissionStatus>();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            lock (statuses)
                return Task.FromResult(statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Unknown);
        }

        public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission)
        {
            return Task.FromResult(false);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            lock (statuses)
            {
                foreach (var permission in permissions)
                    statuses[permission] = PermissionStatus.Granted;
                return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => statuses[p]));
            }
        }

        public bool OpenAppSettings()
        {
            // No settings screen opens in this stub; it only reports that one did.
            return true;
        }
    }

    public static class CrossPermissions
    {
        public static DevicePermissions Current { get; } = new DevicePermissions();
    }
}
