/*
 * Keeps a shared snapshot of the machine's internet connection profile, taken when the type is
 * first used and again on each system network-status event. Each refresh derives an adapter id and
 * a connected flag from the profile, and their setters raise a shared change flag only when a
 * value really differs. The event handler invokes the registered callback only when that flag was
 * raised during its own refresh.
 */
using System;
using Windows.Networking.Connectivity;

namespace TaichiHome.Controls
{
    public class InternetConnectivity
    {
        private static Action<object> _internetConnectivityChangedCallback;
        public static Action<object> InternetConnectivityChangedCallback
        {
            get { return _internetConnectivityChangedCallback; }
            set { _internetConnectivityChangedCallback = value; }
        }

        /// <summary>
        /// Set by the IsConnected and NetworkAdapterId setters; cleared only at the start of each
        /// status event, so it reflects changes from that refresh alone.
        /// </summary>
        private static bool _isChanged;

        private static bool _isConnected;
        public static bool IsConnected
        {
            get { return InternetConnectivity._isConnected; }
            private set 
            {
                if (InternetConnectivity._isConnected != value)
                {
                    InternetConnectivity._isConnected = value;
                    _isChanged = true;
                }
            }
        }

        private static Guid _networkAdapterId;
        public static Guid NetworkAdapterId
        {
            get { return InternetConnectivity._networkAdapterId; }
            set
            {
                if (InternetConnectivity._networkAdapterId != value)
                {
                    InternetConnectivity._networkAdapterId = value;
                    _isChanged = true;
                }
            }
        }

        private static Windows.Networking.Connectivity.ConnectionProfile _curProfile;
        public static string NetworkDisplayName
        {
            get
            {
                if (_curProfile == null)
                    return string.Empty;
                else
                    return _curProfile.ProfileName;
            }
        }

        /// <summary>
        /// Queried live on each read, so a level change that leaves the adapter and connected state
        /// alone shows up here without any callback.
        /// </summary>
        public static NetworkConnectivityLevel Level
        {
            get
            {
                if (_curProfile == null)
                    return NetworkConnectivityLevel.None;
                else
                    return _curProfile.GetNetworkConnectivityLevel();
            }
        }

        static InternetConnectivity()
        {
            _isChanged = false;
            _isConnected = false;
            _networkAdapterId = Guid.Empty;

            try
            {
                _curProfile = Windows.Networking.Connectivity.NetworkInformation.GetInternetConnectionProfile();
                update_data();
            }
            catch
            {

            }

            // Subscribed outside the try, so status events still arrive even if the initial
            // profile read failed.
            Windows.Networking.Connectivity.NetworkInformation.NetworkStatusChanged += NetworkInformation_NetworkStatusChanged;
        }

        static void update_data()
        {
            try
            {
                NetworkAdapterId = (_curProfile == null) ? Guid.Empty : _curProfile.NetworkAdapter.NetworkAdapterId;
            }
            catch
            {

            }

            try
            {
                // Only InternetAccess counts: a profile at LocalAccess, for example, yields false,
                // as does having no profile.
                IsConnected = ((_curProfile != null) && (_curProfile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess));
            }
            catch
            {

            }
        }

        static void NetworkInformation_NetworkStatusChanged(object sender)
        {
            // Clears any flag left from earlier refreshes, including the one done in the static
            // constructor.
            _isChanged = false;

            try
            {
                _curProfile = Windows.Networking.Connectivity.NetworkInformation.GetInternetConnectionProfile();
                update_data();
            }
            catch (Exception ex) { }

            if (_isChanged)
            {
                if (InternetConnectivityChangedCallback != null)
                {
                    try
                    {
                        // Receives the stored profile, which is null when no internet profile
                        // exists; any exception thrown by the callback is swallowed.
                        InternetConnectivityChangedCallback(_curProfile);
                    }
                    catch { }
                }
            }
        }


    }
}
