/*
 * Declares the kernel32 module-loading calls and turns native export addresses into managed
 * delegates of a type the caller chooses. A zero address comes back as null instead of an
 * exception, so callers test the result for null.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace SysaVex
{
    public class DLLWrapper
    {
        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr LoadLibrary(string lpLibName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

        [DllImport("kernel32", SetLastError = true)]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Resolves an export by name in a handle returned by LoadLibrary. t must be a delegate
        /// type whose signature matches the native function, and the caller casts the returned
        /// Delegate to it.
        /// </summary>
        public static Delegate GetFunctionAddress(IntPtr dllModule, string functionName, Type t)
        {
            IntPtr address = GetProcAddress(dllModule, functionName);
            if (address == IntPtr.Zero)
            {
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(address, t);
        }

        public static Delegate GetDelegateFromIntPtr(IntPtr address, Type t)
        {
            if (address == IntPtr.Zero)
            {
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(address, t);
        }

        /// <summary>
        /// Overload for an address held as int: it is widened to IntPtr, and zero again yields
        /// null.
        /// </summary>
        public static Delegate GetDelegateFromIntPtr(int address, Type t)
        {
            if (address == 0)
            {
                return null;
            }
            return Marshal.GetDelegateForFunctionPointer(new IntPtr(address), t);
        }
    }
}
