/*
 * Wraps hardware calls made through ATKAPI.ATKLib and one per-user registry value.
 * GetDockingStatus and PowerModeSwitchControl each open the ACPI device, make one WMI method call
 * and close it again. A successful power-mode switch is stored under HKEY_CURRENT_USER by
 * SetPowerModelSwitchControl, and GetPowerModelSwitchControl reads it back. ShowDesktop instead
 * posts a window command to another program's window. The only state kept between calls is the
 * registry value and the StaticTools.PAD_ONLY flag that the docking check sets.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace ATKMethods
{
    public static class ATKHelper
    {
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that holds the PowerModeStatus DWord.
        /// </summary>
        private const string DEFINE_POWER_MODE_REGISTRY = @"Software\BRIVERIA\BRIVERIA TransformerBook";

        [DllImport("user32.dll")]
        private static extern IntPtr GetDlgItem(IntPtr hDlg, int nIDDlgItem);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, UInt32 Msg, Int32 wParam, IntPtr lParam);
        /// <summary>
        /// Returns DS_UNKNONN when the device cannot be opened, the call throws, or the low nibble
        /// is neither 0 nor 1; in those cases StaticTools.PAD_ONLY keeps its previous value.
        /// </summary>
        public static DOCKING_STATUS GetDockingStatus()
        {
            DOCKING_STATUS dock_status = DOCKING_STATUS.DS_UNKNONN;
            ATKAPI.ATKLib atk = new ATKAPI.ATKLib();

            try
            {
                if (atk.InitializeATKACPIdevice())
                {
                    uint DockStatus = 0;
                    atk.One_WMIMethod_INT(ATKAPI.ATKLib.STSD, 0x00120063, ref DockStatus);
                    // Only the low four bits are tested. A reply of 0x21 masks to 0x01 and reads
                    // as connected; 0x20 masks to 0x00 and reads as disconnected.
                    uint detachStatus = DockStatus & 0x0F;

                    if (detachStatus == 0x01)
                    {
                        dock_status = DOCKING_STATUS.DS_CONNECTED;
                        TaichiHome.StaticTools.PAD_ONLY = false;
                    }
                    else if (detachStatus == 0x00)
                    {
                        dock_status = DOCKING_STATUS.DS_DISCONNECTED;
                        TaichiHome.StaticTools.PAD_ONLY = true;
                    }
                    else
                    {
                        dock_status = DOCKING_STATUS.DS_UNKNONN;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every path, including a failed initialisation or a thrown call.
                atk.UninitializeATKACPIDevice();
            }
            return dock_status;
        }
        /// <summary>
        /// Falls back to PMS_STATUS_NB_MODE when the subkey or the value is missing.
        /// </summary>
        public static PowerModeSwitch_Status GetPowerModelSwitchControl()
        {
            PowerModeSwitch_Status Current_Status = PowerModeSwitch_Status.PMS_STATUS_NB_MODE;
            RegistryKey myKey = Registry.CurrentUser;

            if (myKey != null)
            {
                RegistryKey softwareKey = myKey.OpenSubKey(DEFINE_POWER_MODE_REGISTRY);
                if (softwareKey != null)
                {
                    // The default is boxed as the enum itself, so the cast succeeds when the value
                    // is absent.
                    Current_Status = (PowerModeSwitch_Status)softwareKey.GetValue("PowerModeStatus", PowerModeSwitch_Status.PMS_STATUS_NB_MODE);
                    softwareKey.Close();
                }
                myKey.Close();
            }

            return Current_Status;
        }
        public static void SetPowerModelSwitchControl(PowerModeSwitch_Status Setting_Status)
        {
            RegistryKey myKey = Registry.CurrentUser;

            if (myKey != null)
            {
                // CreateSubKey opens the key if it exists and creates it otherwise, so the first
                // save needs no setup.
                RegistryKey softwareKey = myKey.CreateSubKey(DEFINE_POWER_MODE_REGISTRY, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree, Microsoft.Win32.RegistryOptions.None);
                if (softwareKey != null)
                {
                    softwareKey.SetValue("PowerModeStatus", (int)Setting_Status, Microsoft.Win32.RegistryValueKind.DWord);
                    softwareKey.Close();
                }
                myKey.Close();
            }
        }
        /// <summary>
        /// The reply must be 1 for the switch to count. Any other reply, or a device that will not
        /// open, returns PMS_CMD_UNKNON and leaves the stored mode unchanged. The new mode is
        /// persisted only on success, so the registry holds the last mode the hardware accepted.
        /// </summary>
        public static PowerModeSwitch_Status PowerModeSwitchControl(PowerModeSwitch_CMD cmd)
        {
            PowerModeSwitch_Status Final_Status = PowerModeSwitch_Status.PMS_CMD_UNKNON;
            ATKAPI.ATKLib atk = new ATKAPI.ATKLib();
            uint PowerModeStatus = 0;

            if (atk.InitializeATKACPIdevice())
            {
                switch (cmd)
                {
                    case PowerModeSwitch_CMD.PMS_CMD_PAD_MODE:
                        // The third argument selects the mode: 0 for pad mode here, 1 for notebook
                        // mode below.
                        atk.Two_WMIMethod_INT(ATKAPI.ATKLib.SVED, 0x00120062, 0, ref PowerModeStatus);
                        if (PowerModeStatus == 1)
                        {
                            Final_Status = PowerModeSwitch_Status.PMS_STATUS_PAD_MODE;
                            SetPowerModelSwitchControl(PowerModeSwitch_Status.PMS_STATUS_PAD_MODE);
                        }
                        break;
                    case PowerModeSwitch_CMD.PMS_CMD_NB_MODE:
                        atk.Two_WMIMethod_INT(ATKAPI.ATKLib.SVED, 0x00120062, 1, ref PowerModeStatus);
                        if (PowerModeStatus == 1)
                        {
                            Final_Status = PowerModeSwitch_Status.PMS_STATUS_NB_MODE;
                            SetPowerModelSwitchControl(PowerModeSwitch_Status.PMS_STATUS_NB_MODE);
                        }
                        break;
                    // PMS_CMD_UNKNOWN sends nothing to the device and returns PMS_CMD_UNKNON.
                    case PowerModeSwitch_CMD.PMS_CMD_UNKNOWN:
                        break;
                }
                atk.UninitializeATKACPIDevice();
            }
            return Final_Status;
        }
        /// <summary>
        /// Returns true only if the window was found and PostMessage queued the command; it does
        /// not wait for the other program to act on it.
        /// </summary>
        public static bool ShowDesktop()
        {
            bool blres = false;
            try
            {
                UInt32 WM_COMMAND = 0x111;
                string className = "ATKMEDIA";
                string title = "ATKMEDIA";
                IntPtr hWnd = TaichiHome.Win32Api.FindWindow(className, title);
                if (hWnd != IntPtr.Zero)
                {
                    // 23 * 100 + 27 is 2327, used both as the child control ID and as the
                    // command's low word.
                    Int32 target = 23 * 100 + 27;
                    Int32 notify = 31;

                    IntPtr hwndChildButton = GetDlgItem(hWnd, target);
                    // With target 2327 (0x0917) and notify 31 (0x1F), the packed wParam is
                    // 0x001F0917.
                    Int32 param = MAKEWPARAM(target, notify);

                    blres = PostMessage(hWnd, WM_COMMAND, param, hwndChildButton);//Show Desktop
                }
            }
            catch (Exception)
            {
            }
            return blres;
        }
        /// <summary>
        /// Puts the low 16 bits of l in the low word and h in the high word. h is shifted without a
        /// mask, so a value of 0x8000 or more would set the sign bit; 31 stays well below that.
        /// </summary>
        private static Int32 MAKEWPARAM(Int32 l, Int32 h)
        {
            return ((l & 0xFFFF) | (h << 16));
        }
    }
}
