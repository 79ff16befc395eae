/*
 * Shows a wireless sync switch whose state is read from and written back to the current user's
 * TRIO_WIFISYNC registry value, and reports every change to WiFiSyncAgent.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Interaction logic for WifiSync.xaml
    /// </summary>
    public partial class WifiSync : UserControl
    {
        public WifiSync()
        {
            InitializeComponent();

            string getWifiSync_status = registry_control.get_currentUser_registry(@"SOFTWARE\BRIVERIA\TRIO_BRIVERIA_CONSOLE", "TRIO_WIFISYNC");
            
            // Only the exact string "1" turns the switch on; "0" or any other text shows it off.
            if (getWifiSync_status.Equals("1"))
            {
                StatusCTRL.StatusOn = true;
            }
            else
            {
                StatusCTRL.StatusOn = false;
            }
            // Subscribing after the initial StatusOn assignment keeps that startup value from
            // reaching the handler, so loading never resends or rewrites the stored setting.
            StatusCTRL.StatusChangeEvent += new CloseLidStatusControl.StatusChangeHandler(StatusCTRL_StatusChangeEvent);
        }

        void StatusCTRL_StatusChangeEvent()
        {

            if (StatusCTRL.StatusOn)
            {
                // The agent is told first, then the registry is updated; the payload is the value
                // name and the new digit joined by a comma.
                send_message.SendMessage("WiFiSyncAgent", "TRIO_WIFISYNC,1");

                registry_control.set_currentUser_registry(@"SOFTWARE\BRIVERIA\TRIO_BRIVERIA_CONSOLE", "TRIO_WIFISYNC", "1");
                
            }
            else
            {
                send_message.SendMessage("WiFiSyncAgent", "TRIO_WIFISYNC,0");
                registry_control.set_currentUser_registry(@"SOFTWARE\BRIVERIA\TRIO_BRIVERIA_CONSOLE", "TRIO_WIFISYNC", "0");
                
            }
        }
    }
}
