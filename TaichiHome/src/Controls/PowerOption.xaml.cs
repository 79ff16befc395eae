/*
 * Presents a vertical list of sleep, restart and shutdown entries, where both the button and its
 * caption trigger the action. Captions respond to touch release and to left mouse release. Button
 * and caption handlers lead to the same steps as DoSleep, DoRestart and DoShutdown, each of which
 * closes RootWindow before acting. Localized captions are set at construction, but the size and
 * fonts apply only once a caller invokes ReSize.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Management;
using System.ComponentModel;

namespace TaichiHome.Controls
{
    public partial class PowerOption : UserControl
    {
        public PowerOption()
        {
            InitializeComponent();
            this.SuspendTBK.Text = StaticTools.m_lang.m_lan_str.m_Sleep;
            // The Hibernate-named caption shows the restart text, which matches its handlers: all
            // of them call DoRestart.
            this.HibernateTBK.Text = StaticTools.m_lang.m_lan_str.m_Restart;
            this.shutDownTBK.Text = StaticTools.m_lang.m_lan_str.m_ShutDown;
        }

        /// <summary>
        /// Scales the control to 253 by 374 units, so with PercentWidth 1.5 the width becomes 379.5
        /// and each font size 33.
        /// </summary>
        public void ReSize()
        {
            this.Width = 253 * StaticTools.PercentWidth;
            this.Height = 374 * StaticTools.PercentHeight;
            this.SuspendTBK.FontSize = 22 * StaticTools.PercentWidth;
            this.shutDownTBK.FontSize = 22 * StaticTools.PercentWidth;
            this.HibernateTBK.FontSize = 22 * StaticTools.PercentWidth;
        }

        /// <summary>
        /// Performs the same WMI shutdown steps as DoShutdown inline, so the two need to stay in
        /// step.
        /// </summary>
        private void ShutDownBTNClick(object sender, RoutedEventArgs e)
        {
            StaticTools.RootWindow.SetClose();
            ManagementClass os = new ManagementClass("Win32_OperatingSystem");
            os.Get();
            os.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = os.GetMethodParameters("Win32Shutdown");
            inParams["Flags"] = "1";
            inParams["Reserved"] = "0";
            foreach (ManagementObject instance in os.GetInstances())
            {
                instance.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }

        /// <summary>
        /// Uses the same launch as DoSleep, with every exception swallowed.
        /// </summary>
        private void SuspendBTNClick(object sender, RoutedEventArgs e)
        {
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
            DoRestart();
        }

        private void HibernateTBK_TouchUp_1(object sender, TouchEventArgs e)
        {
            DoRestart();
        }

        private void HibernateTBK_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            DoRestart();
        }

        private void DoRestart()
        {
            try
            {
                StaticTools.RootWindow.SetClose();
                // Shutdown.exe with -r and -t 00 restarts with no delay. Only Win32Exception is
                // caught, so any other exception reaches the calling handler.
                StaticTools.RunProcess("Shutdown.exe", "-r -t 00");
            }
            catch (Win32Exception)
            {
            }
        }

        private void SuspendTBK_TouchUp_1(object sender, TouchEventArgs e)
        {
            DoSleep();
        }

        private void SuspendTBK_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            DoSleep();
        }

        private void shutDownTBK_TouchUp_1(object sender, TouchEventArgs e)
        {
            DoShutdown();
        }

        private void shutDownTBK_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            DoShutdown();
        }

        /// <summary>
        /// Launches PowerOption.exe from the current directory with the suspend verb, swallowing
        /// any exception.
        /// </summary>
        private void DoSleep()
        {
            try
            {
                StaticTools.RootWindow.SetClose();
                StaticTools.RunProcess(StaticTools.CurrentDirectory + @"\PowerOption.exe", "suspend");
            }
            catch
            {
            }
        }

        private void DoShutdown()
        {
            StaticTools.RootWindow.SetClose();
            ManagementClass os = new ManagementClass("Win32_OperatingSystem");
            os.Get();
            // Privileges are turned on before the instances are fetched, because Win32Shutdown
            // needs the shutdown privilege.
            os.Scope.Options.EnablePrivileges = true;
            ManagementBaseObject inParams = os.GetMethodParameters("Win32Shutdown");
            // Flags 1 requests a shutdown, and one parameter object is reused for each instance.
            inParams["Flags"] = "1";
            inParams["Reserved"] = "0";
            // Without a try block, a WMI error propagates to whichever button or caption handler
            // called this method.
            foreach (ManagementObject instance in os.GetInstances())
            {
                instance.InvokeMethod("Win32Shutdown", inParams, null);
            }
        }
    }
}
