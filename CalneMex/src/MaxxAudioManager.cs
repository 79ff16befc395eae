/*
 * Drives a native audio-effects DLL through function pointers resolved at run time.
 * LoadMaxxAudioLibrary picks the 32- or 64-bit DLL from the entry assembly's folder and binds each
 * export into a delegate field; InitWavesFX then creates the handle _wfx that every preset call
 * passes first. The order is load, init, use, then UninitWavesFX before ReleaseMaxxAudioLibrary,
 * because release frees the module and clears the delegates and handle without uninitializing. The
 * guarded preset methods return false or -1 instead of throwing when the handle or a delegate they
 * need is missing.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.IO;

namespace CalneMex
{
    public class MaxxAudioManager
    {
        /// <summary>
        /// After LoadMaxxAudioLibrary returns, a nonzero handle means all nine delegates were
        /// bound, because each failed lookup frees the module and resets this to zero.
        /// </summary>
        private IntPtr hTPLib = IntPtr.Zero;
        private WavesFX_Initialize pWavesFX_Initialize;
        private WavesFX_Preset_GetType pWavesFX_Preset_GetType;
        private WavesFX_Preset_GetActive pWavesFX_Preset_GetActive;
        private WavesFX_Preset_GetCount pWavesFX_Preset_GetCount;
        private WavesFX_Preset_GetParameter pWavesFX_Preset_GetParameter;
        private WavesFX_Preset_SetType pWavesFX_Preset_SetType;
        private WavesFX_Preset_SetActive pWavesFX_Preset_SetActive;
        private WavesFX_Uninitialize pWavesFX_Uninitialize;
        private WavesFX_Preset_RegisterChangeNotification pWavesFX_Preset_RegisterChangeNotification;

        /// <summary>
        /// Zero means no effects object exists, and the guarded methods refuse to call native code
        /// in that state.
        /// </summary>
        private IntPtr _wfx = IntPtr.Zero;
        /// <summary>
        /// Powers of two, so flags can be OR-ed into one preset type word and tested with a mask,
        /// e.g. MAXXVOLUME_OFF | LEVELER_NORMAL = 2 | 8 = 10.
        /// </summary>
        public enum BRIVERIA_SUBTYPE : int
        {
            BRIVERIA_SUBTYPE_MAXXAUDIO_OFF = 1 << 0,
            BRIVERIA_SUBTYPE_MAXXVOLUME_OFF = 1 << 1,
            BRIVERIA_SUBTYPE_LEVELER_OFF = 1 << 2,
            BRIVERIA_SUBTYPE_LEVELER_NORMAL = 1 << 3,
            BRIVERIA_SUBTYPE_LEVELER_MIDNIGHT = 1 << 4,
        }

        /// <summary>
        /// Identifiers passed as nParameter to WavesFX_Preset_GetParameter when SetMaxxAudioOnOff
        /// rebuilds a type word.
        /// </summary>
        private UInt32 MAAP_IVOLUME_ACTIVE = 20u;
        private UInt32 MAAP_LEVELER_ACTIVE = 153u;
        private UInt32 MAAP_IVOLUME_LEVELER_SELECT = 26u;

        /// <summary>
        /// Passed in place of an output or sound mode index; MODE_CURRENT is -1.
        /// </summary>
        public enum MODE : int
        {
            MODE_CURRENT = -1,
            MODE_NULL = -2,
        }

        /// <summary>
        /// Each delegate mirrors one export; a bool return marshals by default as a 4-byte Win32
        /// BOOL, and ref parameters let native code write results back into managed locals.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate IntPtr WavesFX_Initialize(IntPtr strInit);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_GetActive(IntPtr wfx, ref int pnOutputMode, ref int pnSoundMode);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_GetCount(IntPtr wfx, ref int pnOutputModeCount, ref int pnSoundModeCount);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_GetParameter(IntPtr wfx, UInt32 nParameter, ref double pdValue, int nOutputMode, int nSoundMode);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_GetType(IntPtr wfx, int nOutputMode, int nSoundMode, ref UInt32 pnType);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_RegisterChangeNotification(IntPtr wfx, WAVES_CALLBACK_PRESET_CHANGED pCallbackFunc, IntPtr pUserData);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_SetActive(IntPtr wfx, int nOutputMode, int nSoundMode);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Preset_SetType(IntPtr wfx, int nOutputMode, int nSoundMode, UInt32 nType);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate bool WavesFX_Uninitialize(IntPtr wfx);

        /// <summary>
        /// LaodLibrary
        /// </summary>
        /// <returns></returns>
        public bool LoadMaxxAudioLibrary()
        {
            // Once loaded, later calls return at once, so exports are bound at most once per load.
            if (hTPLib != IntPtr.Zero)
                return true;    // loaded

            // load Maxx Audio library
            string sPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            // The DLL must match the process bitness, since a process cannot load a module built
            // for the other one.
            if (Environment.Is64BitProcess)
            {
                sPath += "\\MaxxAudioAPOShell64.dll";
            }
            else
            {
                sPath += "\\MaxxAudioAPOShell.dll";
            }

            // load the DLL and verify that it is not null
            hTPLib = DLLWrapper.LoadLibrary(sPath);
            // LoadLibrary returns zero on failure; because SetLastError is set, the reason is
            // readable through Marshal.GetLastWin32Error.
            if (hTPLib != IntPtr.Zero)
            {
                // Initialize has function return
                pWavesFX_Initialize = (WavesFX_Initialize)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Initialize", typeof(WavesFX_Initialize));
                // Exports are resolved one by one, and the first missing one frees the module and
                // zeroes the handle so a later call starts over.
                if (pWavesFX_Initialize == null)
                {
                    Console.WriteLine("pWavesFX_Initialize fail.");
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_GetType = (WavesFX_Preset_GetType)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_GetType", typeof(WavesFX_Preset_GetType));
                if (pWavesFX_Preset_GetType == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_GetActive = (WavesFX_Preset_GetActive)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_GetActive", typeof(WavesFX_Preset_GetActive));
                if (pWavesFX_Preset_GetActive == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_GetCount = (WavesFX_Preset_GetCount)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_GetCount", typeof(WavesFX_Preset_GetCount));
                if (pWavesFX_Preset_GetCount == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_GetParameter = (WavesFX_Preset_GetParameter)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_GetParameter", typeof(WavesFX_Preset_GetParameter));
                if (pWavesFX_Preset_GetParameter == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_SetType = (WavesFX_Preset_SetType)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_SetType", typeof(WavesFX_Preset_SetType));
                if (pWavesFX_Preset_SetType == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_SetActive = (WavesFX_Preset_SetActive)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_SetActive", typeof(WavesFX_Preset_SetActive));
                if (pWavesFX_Preset_SetActive == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Uninitialize = (WavesFX_Uninitialize)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Uninitialize", typeof(WavesFX_Uninitialize));
                if (pWavesFX_Uninitialize == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }

                pWavesFX_Preset_RegisterChangeNotification = (WavesFX_Preset_RegisterChangeNotification)DLLWrapper.GetFunctionAddress(hTPLib, "WavesFX_Preset_RegisterChangeNotification", typeof(WavesFX_Preset_RegisterChangeNotification));
                if (pWavesFX_Preset_RegisterChangeNotification == null)
                {
                    DLLWrapper.FreeLibrary(hTPLib);
                    hTPLib = IntPtr.Zero;
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Release MaxxAudio Library
        /// </summary>
        /// <returns></returns>
        public bool ReleaseMaxxAudioLibrary()
        {
            // Release library
            if (hTPLib != IntPtr.Zero)
            {
                // _wfx is cleared here without calling WavesFX_Uninitialize, so UninitWavesFX has
                // to run first if the native object should be torn down.
                DLLWrapper.FreeLibrary(hTPLib);
                hTPLib = IntPtr.Zero;
                pWavesFX_Initialize = null;
                pWavesFX_Preset_GetType = null;
                pWavesFX_Preset_GetActive = null;
                pWavesFX_Preset_GetCount = null;
                pWavesFX_Preset_GetParameter = null;
                pWavesFX_Preset_SetType = null;
                pWavesFX_Preset_SetActive = null;
                pWavesFX_Preset_RegisterChangeNotification = null;
                pWavesFX_Uninitialize = null;
                _wfx = IntPtr.Zero;
            }

            // True even when nothing was loaded.
            return true;
        }

        /// <summary>
        /// Initialize MaxxAudio
        /// </summary>
        /// <param name="strEndpointID">end point id, 
        /// a endpoint ID is an endpoint in the form of: 
        ///    {0.0.0.00000000}.{7bc363b6-5b91-4ee7-8ebe-cc9a32ab90c0} 
        /// that follows the standard MMDevice endpoint format {deviceType}.{guid} including the {}. 
        /// The format is described at http://msdn.microsoft.com/library/windows/desktop/dd371419(v=vs.85).aspx 
        /// Just append {0.0.0.00000000}.\{endpoint id\} to the APORenderGFX;. 
        /// We use this to call WavesFX_Initialize to create a render effects object.
        /// </param>
        /// <returns>true if succeed</returns>
        public bool InitWavesFX(string strEndpointID)
        {
            // The init string is APORenderGFX alone for an empty ID, otherwise the ID follows a
            // semicolon, e.g. "{id}" gives "APORenderGFX;{id}". pWavesFX_Initialize is called
            // unchecked, so a successful LoadMaxxAudioLibrary must come first.
            string strInit = "APORenderGFX";

            if (strEndpointID.Length > 0)
                strInit = strInit + ";" + strEndpointID;
            // The native function takes an ANSI C string, so the text is copied into COM task
            // memory, which is freed as soon as the call returns.
            IntPtr pInltString = Marshal.StringToCoTaskMemAnsi(strInit);
            _wfx = pWavesFX_Initialize(pInltString);//can be nullptr or "APORenderGFX;<endpoint id>" when first time initialize  
            Marshal.FreeCoTaskMem(pInltString);
            if (IntPtr.Zero == _wfx)
                return false;

            return true;
        }

        /// <summary>
        /// Uninitialize Wave
        /// </summary>
        /// <returns></returns>
        public bool UninitWavesFX()
        {
            if (_wfx == IntPtr.Zero || pWavesFX_Uninitialize == null)
                return false;

            pWavesFX_Uninitialize(_wfx);
            // _wfx is zeroed whatever the native result, so later preset calls are refused until
            // InitWavesFX runs again.
            _wfx = IntPtr.Zero;
            return true;
        }

        /// <summary>
        /// Gets the active sound mode.
        /// </summary>
        /// <returns>Return sound mode value (0 ~ 2)</returns>
        public int GetActiveSoundMode()
        {
            // Returns -1 when not initialized; otherwise the output mode written by the native
            // call is discarded and only the sound mode is returned.
            if (_wfx == IntPtr.Zero || pWavesFX_Preset_GetActive == null)
                return -1;

            int nOutputMode = 0;
            int nSoundMode = 0;
            pWavesFX_Preset_GetActive(_wfx, ref nOutputMode, ref nSoundMode);

            return nSoundMode;
        }

        /// <summary>
        /// Sets the active sound mode.
        /// </summary>
        /// <param name="nSoundMode">The sound mode: 0 ~ 2</param>
        /// <returns>true if OK</returns>
        public bool SetActiveSoundMode(int nSoundMode)
        {
            if (_wfx == IntPtr.Zero || pWavesFX_Preset_SetActive == null)
                return false;

            // Only the sound mode changes; MODE_CURRENT (-1) stands in for the output mode index.
            return pWavesFX_Preset_SetActive(_wfx, (int)MODE.MODE_CURRENT, nSoundMode);
        }

        /// <summary>
        /// Gets the on off status of maxx audio.
        /// </summary>
        /// <returns>true if on</returns>
        public bool GetMaxxAudioOnOff()
        {
            if (_wfx == IntPtr.Zero || pWavesFX_Preset_GetType == null)
                return false;

            UInt32 nType = 0;
            // With both indices MODE_CURRENT the active preset's type word is read; MaxxAudio
            // counts as on when bit 0 is clear, e.g. type 10 gives on and type 1 gives off.
            pWavesFX_Preset_GetType(_wfx, (int)MODE.MODE_CURRENT, (int)MODE.MODE_CURRENT, ref nType);

            return 0 == (nType & (UInt32)BRIVERIA_SUBTYPE.BRIVERIA_SUBTYPE_MAXXAUDIO_OFF);
        }

        /// <summary>
        /// Sets the on of of maxx audio.
        /// </summary>
        /// <param name="bIsOn">if set to <c>true</c> turn on maxx</param>
        /// <returns></returns>
        public bool SetMaxxAudioOnOff(bool bIsOn)
        {
            int nNumOutputMode = 0, nNumSoundMode = 0;

            if (_wfx == IntPtr.Zero || pWavesFX_Preset_GetCount == null || pWavesFX_Preset_GetParameter == null || pWavesFX_Preset_SetType == null)
                return false;

            // Every (output mode i, sound mode j) preset is rewritten, not only the active one:
            // counts 2 and 3 give 6 SetType calls, and counts of zero skip the loops and still
            // return true.
            pWavesFX_Preset_GetCount(_wfx, ref nNumOutputMode, ref nNumSoundMode);

            for (int i = 0; i < nNumOutputMode; ++i)
            {
                for (int j = 0; j < nNumSoundMode; ++j)
                {
                    uint nNewType = 0;
                    // Turning off sets the type word to exactly 1, so any leveler or volume flags
                    // it held are cleared from the word.
                    if (false == bIsOn)
                    {
                        // Turns off MaxxAudio but does not affect Leveler nor MaxxVolume.
                        nNewType = (int)BRIVERIA_SUBTYPE.BRIVERIA_SUBTYPE_MAXXAUDIO_OFF;
                    }
                    else
                    {
                        // Turning on rebuilds the word from the preset's own parameters and leaves
                        // bit 0 clear; a value of exactly 0.0 counts as disabled.
                        double dMaxxVolumeEnable = 0;
                        double dLevelerEnable = 0;
                        pWavesFX_Preset_GetParameter(_wfx, MAAP_IVOLUME_ACTIVE, ref dMaxxVolumeEnable, i, j);		// MaxxVolume activate OID
                        pWavesFX_Preset_GetParameter(_wfx, MAAP_LEVELER_ACTIVE, ref dLevelerEnable, i, j);              // Leveler activate OID

                        if (0.0 == dMaxxVolumeEnable)
                            nNewType |= (int)BRIVERIA_SUBTYPE.BRIVERIA_SUBTYPE_MAXXVOLUME_OFF;

                        // Leveler
                        if (0.0 == dLevelerEnable)
                        {
                            // Leveler mode is read only when the leveler is enabled, since OFF and
                            // the two mode flags are set separately.
                            nNewType |= (int)BRIVERIA_SUBTYPE.BRIVERIA_SUBTYPE_LEVELER_OFF;
                        }
                        else
                        {
                            double dLevelerMode = 0.0;
                            pWavesFX_Preset_GetParameter(_wfx, MAAP_IVOLUME_LEVELER_SELECT, ref dLevelerMode, i, j);	// Leveler mode OID
                            // Mode 0.0 maps to NORMAL and any other value to MIDNIGHT, e.g. volume
                            // and leveler enabled with mode 1 gives 16, while both disabled gives
                            // 2 | 4 = 6.
                            nNewType |= (0.0 == dLevelerMode ? (uint)BRIVERIA_SUBTYPE.BRIVERIA_SUBTYPE_LEVELER_NORMAL : (uint)BRIVERIA_SUBTYPE.BRIVERIA_SUBTYPE_LEVELER_MIDNIGHT);
                        }
                    }

                    // SetType results are not checked, so the final true only means the guards
                    // passed.
                    pWavesFX_Preset_SetType(_wfx, i, j, nNewType);
                }
            }

            return true;
        }

        /// <summary>
        /// Registers for listening to the change event.
        /// </summary>
        /// <param name="cbInstance">The call back instance.</param>
        /// <returns></returns>
        public bool RegisterChangeEvent(WAVES_CALLBACK_PRESET_CHANGED cbInstance)
        {
            // No guard here, so a loaded library and an initialized _wfx are needed. User data is
            // IntPtr.Zero, so callbacks receive zero there; native code holds only a function
            // pointer, so the caller must keep cbInstance referenced while notifications can
            // arrive.
            return pWavesFX_Preset_RegisterChangeNotification(_wfx, cbInstance, IntPtr.Zero);
        }
    }
}
