/*
 * Stands in for the Windows Runtime network types of Windows.Networking.Connectivity that the
 * program uses (NetworkInformation, ConnectionProfile, NetworkAdapter, NetworkConnectivityLevel,
 * NetworkStatusChangedEventHandler). They report this machine's own connectivity through
 * System.Net.NetworkInformation: the internet profile is the first active interface other than
 * loopback and tunnels (one with a gateway first); its level is InternetAccess when the interface
 * is up with a gateway, LocalAccess when up without one, None otherwise. NetworkStatusChanged is
 * raised on NetworkChange's availability and address changes.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;

namespace Windows.Networking.Connectivity
{
    public enum NetworkConnectivityLevel
    {
        None = 0,
        LocalAccess = 1,
        ConstrainedInternetAccess = 2,
        InternetAccess = 3
    }

    public delegate void NetworkStatusChangedEventHandler(object sender);

    public static class NetworkInformation
    {
        public static event NetworkStatusChangedEventHandler NetworkStatusChanged;

        static NetworkInformation()
        {
            NetworkChange.NetworkAvailabilityChanged += (sender, e) => OnNetworkStatusChanged();
            NetworkChange.NetworkAddressChanged += (sender, e) => OnNetworkStatusChanged();
        }

        private static void OnNetworkStatusChanged()
        {
            NetworkStatusChangedEventHandler handler = NetworkStatusChanged;
            if (handler != null)
                handler(null);
        }

        /// <summary>Returns null when no interface other than loopback or a tunnel is up.</summary>
        public static ConnectionProfile GetInternetConnectionProfile()
        {
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => IsCandidate(n) && n.OperationalStatus == OperationalStatus.Up)
                .OrderBy(n => HasGateway(n) ? 0 : 1)
                .FirstOrDefault();
            return adapter == null ? null : new ConnectionProfile(adapter);
        }

        internal static bool IsCandidate(NetworkInterface adapter)
        {
            return adapter.NetworkInterfaceType != NetworkInterfaceType.Loopback
                && adapter.NetworkInterfaceType != NetworkInterfaceType.Tunnel;
        }

        internal static bool HasGateway(NetworkInterface adapter)
        {
            try
            {
                return adapter.GetIPProperties().GatewayAddresses
                    .Any(g => g.Address != null && !g.Address.Equals(System.Net.IPAddress.Any) && !g.Address.Equals(System.Net.IPAddress.IPv6Any));
            }
            catch (NetworkInformationException)
            {
                return false;
            }
        }
    }

    public sealed class ConnectionProfile
    {
        private readonly string _interfaceId;

        internal ConnectionProfile(NetworkInterface adapter)
        {
            _interfaceId = adapter.Id;
            ProfileName = adapter.Name;
            NetworkAdapter = new NetworkAdapter(AdapterGuid(adapter.Id));
        }

        public string ProfileName { get; private set; }

        public NetworkAdapter NetworkAdapter { get; private set; }

        /// <summary>Read from the interface's current state on each call.</summary>
        public NetworkConnectivityLevel GetNetworkConnectivityLevel()
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
                return NetworkConnectivityLevel.None;
            NetworkInterface adapter = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.Id == _interfaceId);
            if (adapter == null || adapter.OperationalStatus != OperationalStatus.Up)
                return NetworkConnectivityLevel.None;
            return NetworkInformation.HasGateway(adapter) ? NetworkConnectivityLevel.InternetAccess : NetworkConnectivityLevel.LocalAccess;
        }

        /// <summary>
        /// The interface id where it is a GUID (as on Windows); otherwise a GUID made from the MD5
        /// hash of the id, so that the same interface always gets the same one.
        /// </summary>
        private static Guid AdapterGuid(string interfaceId)
        {
            Guid id;
            if (Guid.TryParse(interfaceId, out id))
                return id;
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(interfaceId ?? string.Empty)));
            }
        }
    }

    public sealed class NetworkAdapter
    {
        internal NetworkAdapter(Guid networkAdapterId)
        {
            NetworkAdapterId = networkAdapterId;
        }

        public Guid NetworkAdapterId { get; private set; }
    }
}
