/*
 * Stands in for ATKAPI.ATKLib, the vendor's library that opens the ATK ACPI device and calls its
 * WMI methods. A plain device: SVED stores the value written for a device id, STSD reads back what
 * is stored for that id. It starts docked (0x00120063 = 1), in notebook power mode (0x00120062 = 1)
 * with the ambient light sensor's bit 0 set (0x00050001 = 1). The state is static because callers
 * open a new ATKLib for every call.
 */
using System.Collections.Generic;

namespace ATKAPI
{
    public class ATKLib
    {
        /// <summary>Reads a device status (method name packed as four ASCII bytes).</summary>
        public const uint STSD = 0x44535453;
        /// <summary>Sets a device value.</summary>
        public const uint SVED = 0x44455653;

        private static readonly object _lock = new object();
        private static readonly Dictionary<int, uint> _devices = new Dictionary<int, uint>
        {
            { 0x00120063, 1 },
            { 0x00120062, 1 },
            { 0x00050001, 1 },
        };

        private bool _opened;

        public bool InitializeATKACPIdevice()
        {
            _opened = true;
            return true;
        }

        public bool UninitializeATKACPIDevice()
        {
            bool wasOpened = _opened;
            _opened = false;
            return wasOpened;
        }

        /// <summary>
        /// STSD: result is the stored value of devId; false for an unknown device or method, or
        /// when the device is not open.
        /// </summary>
        public bool One_WMIMethod_INT(uint methodId, int devId, ref uint result)
        {
            if (!_opened || methodId != STSD)
                return false;
            lock (_lock)
            {
                uint value;
                if (!_devices.TryGetValue(devId, out value))
                    return false;
                result = value;
                return true;
            }
        }

        /// <summary>
        /// SVED: stores arg for devId and answers 1 (accepted); false for another method or when
        /// the device is not open.
        /// </summary>
        public bool Two_WMIMethod_INT(uint methodId, int devId, int arg, ref uint result)
        {
            if (!_opened || methodId != SVED)
                return false;
            lock (_lock)
            {
                _devices[devId] = (uint)arg;
            }
            result = 1;
            return true;
        }
    }
}
