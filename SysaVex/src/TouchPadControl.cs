/*
 * Loads a native touch pad library from a folder named in the registry and binds five of its
 * exports to private delegates, which then read, set or toggle the touch pad's on/off state.
 * LoadBriveriaTPLibrary must succeed before the status methods do anything; while hTPLib is zero
 * they return ERROR or false. Any failure during loading frees the module and zeroes the handle,
 * so a later call can retry from scratch. ReleaseBriveriaTPLibrary deinitialises the hardware,
 * unloads the module and clears every delegate.
 */
using System;
using Microsoft.Win32;

namespace SysaVex
{
    public class TouchPadControl
    {
        /// <summary>
        /// The DLL path is InstalledDir + app folder + architecture folder + DLL name. For example,
        /// "C:\Prog\" becomes "C:\Prog\AsTPCenter\x64\BriveriaTPApi.dll". No separator is added
        /// after InstalledDir, so the registry value must end with a backslash.
        /// </summary>
        string BRIVERIA_APP_FOLDER = "AsTPCenter";
        string X86_PATH = "\\x86";
        string X64_PATH = "\\x64";
        const string BRIVERIA_LOCAL_ENUM_REG = "SOFTWARE\\BRIVERIA\\BRIVERIA Touch Pad";

        string BRIVERIA_TP_DLL_NAME = "\\BriveriaTPApi.dll";  

        /// <summary>
        /// Each native export reports success as bool; GetTPStatus returns the current status
        /// through its ref int.
        /// </summary>
        private delegate bool ATPDLL_GetTPStatus(ref int pnAsyncStreamStatus);
        private delegate bool ATPDLL_SetTPStatus(int nAsyncStreamStatus);
        private delegate bool ATPDLL_BriveriaTPHwInit();
        private delegate bool ATPDLL_BriveriaTPHwDeInit();
        private delegate bool ATPDLL_GetDrvLoadStatus(); 

        /// <summary>
        /// A nonzero handle means all five delegates were bound and driver check and hardware init
        /// both passed.
        /// </summary>
        IntPtr hTPLib = IntPtr.Zero;

        ATPDLL_GetTPStatus pATPDLL_GetTPStatus;
        ATPDLL_SetTPStatus pATPDLL_SetTPStatus;
        ATPDLL_BriveriaTPHwInit pATPDLL_BriveriaTPHwInit;
        ATPDLL_BriveriaTPHwDeInit pATPDLL_BriveriaTPHwDeInit;
        ATPDLL_GetDrvLoadStatus pATPDLL_GetDrvLoadStatus;

        /// <summary>
        /// Returns "" only when the registry key is missing. If the key exists without
        /// InstalledDir, it returns "NoValue", which passes the length check in
        /// LoadBriveriaTPLibrary.
        /// </summary>
        string BriveriaTPGetDllPath()
        {
            string strRegPath = "";
            
            RegistryKey aRegKey = Registry.LocalMachine.OpenSubKey(BRIVERIA_LOCAL_ENUM_REG, false);
            if (aRegKey != null)
            {
                strRegPath = aRegKey.GetValue("InstalledDir","NoValue").ToString();
                aRegKey.Close();
            }           
            return strRegPath;
        }

        public bool LoadBriveriaTPLibrary()
        {
            // Loading is idempotent: a second call returns true without rerunning hardware init.
            if (hTPLib != IntPtr.Zero)
                return true;

            string strDllPath = BriveriaTPGetDllPath();
            if(strDllPath.Length == 0)
            {
                return false;
            }

            // The subfolder follows process bitness, because a process can only load a DLL built
            // for its own architecture.
            if(Environment.Is64BitProcess)
            {
                strDllPath += BRIVERIA_APP_FOLDER + X64_PATH + BRIVERIA_TP_DLL_NAME;              
            }
            else
            {                
                strDllPath += BRIVERIA_APP_FOLDER + X86_PATH + BRIVERIA_TP_DLL_NAME;
            }
            
            Console.WriteLine(strDllPath);
            hTPLib = DLLWrapper.LoadLibrary(strDllPath);
           
            if (hTPLib != IntPtr.Zero)
            {
                Console.WriteLine("g_hTPLib != 0");
                // Exports are bound one by one; the first missing one unloads the module.
                // Delegates bound before it stay set, but every status method checks hTPLib first.
                pATPDLL_GetTPStatus = (ATPDLL_GetTPStatus)DLLWrapper.GetFunctionAddress(hTPLib, "ATPDLL_GetTPStatus", typeof(ATPDLL_GetTPStatus));
                if (pATPDLL_GetTPStatus == null)
                { 
                    Console.WriteLine("ATPDLL_GetTPStatus fail.");
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }
                pATPDLL_SetTPStatus = (ATPDLL_SetTPStatus)DLLWrapper.GetFunctionAddress(hTPLib, "ATPDLL_SetTPStatus", typeof(ATPDLL_SetTPStatus));
                if (pATPDLL_SetTPStatus == null)
                { 
                    Console.WriteLine("ATPDLL_SetTPStatus fail.");
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }
                pATPDLL_BriveriaTPHwInit = (ATPDLL_BriveriaTPHwInit)DLLWrapper.GetFunctionAddress(hTPLib, "ATPDLL_BriveriaTPHwInit", typeof(ATPDLL_BriveriaTPHwInit));
                if (pATPDLL_BriveriaTPHwInit == null)
                { 
                    Console.WriteLine("ATPDLL_BriveriaTPHwInit fail.");
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }
                pATPDLL_BriveriaTPHwDeInit = (ATPDLL_BriveriaTPHwDeInit)DLLWrapper.GetFunctionAddress(hTPLib, "ATPDLL_BriveriaTPHwDeInit", typeof(ATPDLL_BriveriaTPHwDeInit));
                if (pATPDLL_BriveriaTPHwDeInit == null)
                { 
                    Console.WriteLine("ATPDLL_BriveriaTPHwDeInit fail.");
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }
                pATPDLL_GetDrvLoadStatus = (ATPDLL_GetDrvLoadStatus)DLLWrapper.GetFunctionAddress(hTPLib, "ATPDLL_GetDrvLoadStatus", typeof(ATPDLL_GetDrvLoadStatus));
                if (pATPDLL_GetDrvLoadStatus == null)
                { 
                    Console.WriteLine("ATPDLL_GetDrvLoadStatus fail.");
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }
            }
            else
            {
                return false;
            }

            // The driver must be reported loaded before hardware init is attempted.
            if(!(bool)pATPDLL_GetDrvLoadStatus())
            {
                Console.WriteLine("Driver is not loaded.");
                DLLWrapper.FreeLibrary(hTPLib);
                hTPLib = IntPtr.Zero;
                return false;
            }
                

            // Hardware init comes last; once it succeeds the module stays loaded until
            // ReleaseBriveriaTPLibrary.
            if(!(bool)pATPDLL_BriveriaTPHwInit())
            {
                Console.WriteLine("TP HW init fail.");
                DLLWrapper.FreeLibrary(hTPLib);
                hTPLib = IntPtr.Zero;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true, whether or not anything was loaded.
        /// </summary>
        public bool ReleaseBriveriaTPLibrary()
        {
            if (hTPLib != IntPtr.Zero)
            {
                // Deinit runs before FreeLibrary because the delegate points into the module's
                // code. Its result is ignored.
                pATPDLL_BriveriaTPHwDeInit();
                DLLWrapper.FreeLibrary(hTPLib);
                hTPLib = IntPtr.Zero;       
                pATPDLL_GetTPStatus = null;
                pATPDLL_SetTPStatus = null;
                pATPDLL_BriveriaTPHwInit = null;
                pATPDLL_BriveriaTPHwDeInit = null;
                pATPDLL_GetDrvLoadStatus = null;
            }
            return true;
        }

        /// <summary>
        /// 0 and 1 are the raw values passed to and from the native calls; -1 marks failure in the
        /// methods below.
        /// </summary>
        public enum TOUCHPAD_STATUS{
            BRIVERIA_TP_ERROR = -1,
	        BRIVERIA_TP_STATUS_OFF = 0,
            BRIVERIA_TP_STATUS_ON = 1
        };
    
    
        public TOUCHPAD_STATUS BriveriaTPStatusRead()
        {
            int pTPStatus = 0;

            if (hTPLib == IntPtr.Zero || pATPDLL_GetTPStatus == null)
            { 
                return TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            }
            if (pATPDLL_GetTPStatus(ref pTPStatus))
            { 
                // The native value is cast without a range check, so 2 would come back as
                // (TOUCHPAD_STATUS)2 rather than ERROR.
                return (TOUCHPAD_STATUS)pTPStatus;
            }
            else
            { 
                return TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            }

        }

        /// <summary>
        /// Only ON and OFF are accepted, mapped to 1 and 0. ERROR or any other value returns false
        /// without calling the native function.
        /// </summary>
        public bool BriveriaTPStatusWrite(TOUCHPAD_STATUS tpStatus)
        {
            if (hTPLib == IntPtr.Zero || pATPDLL_SetTPStatus == null)
            { 
                return false;
            }
            int nTPStatus = 0;
            if (tpStatus == TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
            { 
                nTPStatus = 1;
            }
            else
            if (tpStatus == TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF)
            { 
                nTPStatus = 0;
            }
            else
            { 
                return false;
            }

            if (pATPDLL_SetTPStatus(nTPStatus))
            { 
                return true;
            }
            else
            { 
                return false;
            }
        }

        public TOUCHPAD_STATUS BriveriaTPStatusSwitch()
        {
            // Only the setter is checked here; BriveriaTPStatusRead checks the getter itself.
            if (hTPLib == IntPtr.Zero || pATPDLL_SetTPStatus == null)
            { 
                return TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
            }
            TOUCHPAD_STATUS nTPStatus;
            // A read that gives ERROR, or any value other than ON or OFF, skips both branches and
            // is returned unchanged, with nothing written.
            nTPStatus = BriveriaTPStatusRead();
            if (nTPStatus == TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON)
            { 
                nTPStatus = TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF;
                // Worked case: read ON, write 0, return OFF. A failed write returns ERROR instead
                // of the intended new state.
                if (!pATPDLL_SetTPStatus(0))
                { 
                    return TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
                }
            }
            else
            if (nTPStatus == TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_OFF)
            { 
                nTPStatus = TOUCHPAD_STATUS.BRIVERIA_TP_STATUS_ON;
                if (!pATPDLL_SetTPStatus(1))
                { 
                    return TOUCHPAD_STATUS.BRIVERIA_TP_ERROR;
                }
            }
            return nTPStatus;
        }


    }
}
