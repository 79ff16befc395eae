/*
 * Lays out three scaled buttons with localized captions under a title. Each button first calls
 * RootWindow.SetClose and then changes the machine's power state. Shutdown goes through WMI.
 * Suspend and hibernate launch PowerOption.exe from the current directory with a single verb
 * argument.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Management;

namespace TaichiHome.Controls
{
    public partial class PowerKeys : UserControl
    {
        public PowerKeys()
        {
            InitializeComponent();
            this.PowerOptionsTitle.Text = StaticTools.m_lang.m_lan_str.m_PowerOptionLine1;
            this.shutDownTBK.Text = StaticTools.m_lang.m_lan_str.m_ShutDown;            
            this.HibernateTBK.Text = StaticTools.m_lang.m_lan_str.m_Hibernate;
            // Each button is 110 by 112 scaled units, so with PercentWidth 2 and PercentHeight 1
            // it is 220 wide and 112 tall.
            this.shutDownBTN.Width = 110 * StaticTools.PercentWidth;
            this.shutDownBTN.Height = 112 * StaticTools.PercentHeight;           
            this.SuspendBTN.Width = 110 * StaticTools.PercentWidth;
            this.SuspendBTN.Height = 112 * StaticTools.PercentHeight;
            this.HibernateBTN.Width = 110 * StaticTools.PercentWidth;
            this.HibernateBTN.Height = 112 * StaticTools.PercentHeight;
            this.shutDownTBK.FontSize = 20 * StaticTools.PercentWidth;
            this.SuspendTBK.FontSize = 20 * StaticTools.PercentWidth;
            this.HibernateTBK.FontSize = 20 * StaticTools.PercentWidth;            
        }

        private void ShutDownBTNClick(object sender, RoutedEventArgs e)
        {
            StaticTools.RootWindow.SetClose();
            ManagementClass os = new ManagementClass("Win32_OperatingSystem");
            os.Get();
            // Privileges are enabled on the scope before the instances are fetched and invoked,
            // because Win32Shutdown needs the shutdown privilege.
            os.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = os.GetMethodParameters("Win32Shutdown");
            // Flags 1 asks Win32Shutdown for a plain shutdown, and this one parameter object is
            // reused for every instance returned.
            inParams["Flags"] = "1";
            inParams["Reserved"] = "0";
            // There is no try block here, so a WMI failure propagates out of the click handler.
            foreach (ManagementObject instance in os.GetInstances())
            {
                instance.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }

        private void SuspendBTNClick(object sender, RoutedEventArgs e)
        {
            // Every exception is swallowed, including one from SetClose, so a failed launch shows
            // no message.
            try
            {
                StaticTools.RootWindow.SetClose();
                StaticTools.RunProcess(StaticTools.CurrentDirectory + @"\PowerOption.exe", "suspend");
            }
            catch
            {
            }
        }

        private void HibernateBTNClick(object sender, RoutedEventArgs e)       
        {
            try
            {
                StaticTools.RootWindow.SetClose();
                StaticTools.RunProcess(StaticTools.CurrentDirectory + @"\PowerOption.exe", "hibernate");
            }
            catch
            {
            }
        }
    }
}
