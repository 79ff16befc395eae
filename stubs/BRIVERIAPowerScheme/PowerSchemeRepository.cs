/*
 * Stands in for BRIVERIAPowerScheme.Domain.PowerSchemeRepository, the vendor's power-plan library.
 * SetActiveWithGUID makes a scheme given as a GUID string Windows' active power plan through
 * powrprof's PowerSetActiveScheme.
 */
using System;
using System.Runtime.InteropServices;

namespace BRIVERIAPowerScheme.Domain
{
    public class PowerSchemeRepository
    {
        private const uint ERROR_SUCCESS = 0;

        [DllImport("powrprof.dll")]
        private static extern uint PowerSetActiveScheme(IntPtr UserRootPowerKey, ref Guid SchemeGuid);

        /// <summary>
        /// Returns whether Windows made the scheme the active one; false, leaving the active scheme
        /// as it was, when guid is not a GUID.
        /// </summary>
        public bool SetActiveWithGUID(string guid)
        {
            Guid scheme;
            if (!Guid.TryParse(guid, out scheme))
                return false;
            return PowerSetActiveScheme(IntPtr.Zero, ref scheme) == ERROR_SUCCESS;
        }
    }
}
