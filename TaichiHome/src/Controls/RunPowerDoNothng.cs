using System;
using System.Diagnostics;
using System.Threading;

namespace TaichiHome.Controls
{
    /// <summary>
    /// Sets the lid-close action of the active power plan to "do nothing", on AC and on battery,
    /// so that closing the lid is left to the chosen close-lid mode instead of sleeping.
    /// </summary>
    public class RunPowerDoNothng
    {
        /// <summary>
        /// LIDACTION 0 is "do nothing"; the plan is made active again so the new values apply at
        /// once.
        /// </summary>
        private static string[] _powercfgArguments =
        {
            "/setacvalueindex SCHEME_CURRENT SUB_BUTTONS LIDACTION 0",
            "/setdcvalueindex SCHEME_CURRENT SUB_BUTTONS LIDACTION 0",
            "/setactive SCHEME_CURRENT"
        };

        /// <summary>
        /// Runs powercfg on a background thread, one call after the other, so the caller's UI
        /// thread does not wait; a call that fails is skipped.
        /// </summary>
        public void StartToRun()
        {
            Thread thr = new Thread(new ThreadStart(Run));
            thr.IsBackground = true;
            thr.Start();
        }

        private void Run()
        {
            foreach (string arguments in _powercfgArguments)
            {
                try
                {
                    ProcessStartInfo info = new ProcessStartInfo("powercfg", arguments);
                    info.UseShellExecute = false;
                    info.CreateNoWindow = true;
                    using (Process process = Process.Start(info))
                    {
                        process.WaitForExit();
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
