/*
 * A static wrapper owns the single MaxxAudioManager instance that every caller shares, along with
 * a flag that records whether its library load and effects setup have both succeeded.
 * InitMaxxAudioManager must succeed before the other calls do anything. GetMaxxAudioValue and
 * SetMaxxAudioValue return false while the flag is clear. RegisterChangeEvent instead returns true
 * without registering. DeInitMaxxAudioManager clears the flag, shuts down the effects and drops
 * the instance, so the next init builds a new one.
 */
using System;
using CalneMex;

namespace TaichiHome.Controls
{

    public class BriveriaMaxxAudioManager {
   
        /// <summary>
        /// Shared by every caller of this class; it is null before the first init, after any failed
        /// first-time init and after a successful deinit.
        /// </summary>
        public static MaxxAudioManager _maxxAudioMgr = null;
        static bool _bIsAudioInitialized = false;

        public static bool InitMaxxAudioManager()
        {
            // The flag is cleared first so that every early return below leaves the manager
            // reported as not initialized.
            _bIsAudioInitialized = false;

            // Init Controller
            if (null == _maxxAudioMgr)
            {
                try
                {
                    _maxxAudioMgr = new MaxxAudioManager();
                    if (null == _maxxAudioMgr)
                        return false;

                    // If the library fails to load, the new instance is discarded so the next call
                    // starts again from a fresh object.
                    if (false == _maxxAudioMgr.LoadMaxxAudioLibrary())
                    {
                        _maxxAudioMgr = null;
                        return false;
                    }
                    
                    if (false == _maxxAudioMgr.InitWavesFX(""))
                    {
                        // The library is released before the instance is dropped, undoing the load
                        // that succeeded above.
                        _maxxAudioMgr.ReleaseMaxxAudioLibrary();
                        _maxxAudioMgr = null;
                        return false;
                    }
                }
                catch (Exception)
                {
                    // The exception may come from any step, so the library is released only when
                    // an instance was created.
                    if (null != _maxxAudioMgr)
                        _maxxAudioMgr.ReleaseMaxxAudioLibrary();
                    _maxxAudioMgr = null;
                    return false;
                }                
            } else
            {
                // An instance already exists, for example one that another audio tile holds: its
                // library is kept, or loaded again, and its effects initialized once more.
                try
                {
                    if (false == _maxxAudioMgr.LoadMaxxAudioLibrary())
                    {
                        return false;
                    }

                    // On this path a failed effects init releases the library but keeps the
                    // instance, so a later call reloads it through the same object.
                    if (false == _maxxAudioMgr.InitWavesFX(""))
                    {
                        _maxxAudioMgr.ReleaseMaxxAudioLibrary();
                        return false;
                    }
                }
                catch (Exception)
                {
                    return false;
                }
            }

            _bIsAudioInitialized = true;
            return true;
        }

        public static bool DeInitMaxxAudioManager()
        {
            // The flag is cleared before teardown, so Get and Set calls refuse at once even if the
            // teardown below throws.
            _bIsAudioInitialized = false;

            if (null != _maxxAudioMgr)
            {
                try
                {
                    _maxxAudioMgr.UninitWavesFX();
                    _maxxAudioMgr.ReleaseMaxxAudioLibrary();
                    _maxxAudioMgr = null;
                }
                catch (Exception)
                {
                    // If uninit or release throws, the instance stays set and the caller gets
                    // false.
                    return false;
                }
            }
            // With no instance there is nothing to release, which also counts as success.
            return true;
        }

        public static bool GetMaxxAudioValue(ref bool bCurrentAudioModeisOn, ref Int32 nCurrentSoundMode)
        {
            if (_bIsAudioInitialized)
            {
                try
                {
                    // The on/off state is written before the mode is read, so if the mode read
                    // throws, the first ref may already hold a new value.
                    bCurrentAudioModeisOn = _maxxAudioMgr.GetMaxxAudioOnOff();                    
                    nCurrentSoundMode = _maxxAudioMgr.GetActiveSoundMode();
                    
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public static bool SetMaxxAudioValue(bool bAudioModeisOn, Int32 nSoundMode)
        {
            if (_bIsAudioInitialized)
            {
                try
                {
                    // The on/off state is applied first; if it fails, the sound mode is not
                    // attempted.
                    if (false == _maxxAudioMgr.SetMaxxAudioOnOff(bAudioModeisOn))
                    {
                        return false;
                    }

                    if (false == _maxxAudioMgr.SetActiveSoundMode(nSoundMode))
                    {
                        return false;
                    }                    
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        public static bool RegisterChangeEvent(WAVES_CALLBACK_PRESET_CHANGED cb)
        {
            if (_bIsAudioInitialized)
            {
                try
                {
                    return _maxxAudioMgr.RegisterChangeEvent(cb);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            // While not initialized, nothing is registered, yet the result is still true.
            return true;
        }
    }
}
