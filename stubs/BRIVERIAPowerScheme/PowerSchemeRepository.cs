/*
 * Stands in for BRIVERIAPowerScheme.Domain.PowerSchemeRepository, the vendor's power-plan library.
 * It keeps the active power scheme: SetActiveWithGUID accepts a scheme given as a GUID string and
 * makes it the active one.
 */
using System;

namespace BRIVERIAPowerScheme.Domain
{
    public class PowerSchemeRepository
    {
        private static readonly object _lock = new object();

        internal static Guid ActiveScheme { get; private set; }

        /// <summary>
        /// Returns false, leaving the active scheme as it was, when guid is not a GUID.
        /// </summary>
        public bool SetActiveWithGUID(string guid)
        {
            Guid scheme;
            if (!Guid.TryParse(guid, out scheme))
                return false;
            lock (_lock)
            {
                ActiveScheme = scheme;
            }
            return true;
        }
    }
}
