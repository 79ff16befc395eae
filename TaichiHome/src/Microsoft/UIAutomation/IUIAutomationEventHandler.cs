/*
 * Declares the IUnknown-based COM interface, matched by its GUID, through which UI Automation
 * delivers each event's sender element and id.
 */
using System;
using System.Runtime.InteropServices;

namespace Microsoft.UIAutomation
{
    [ComImport, Guid("146C3C17-F12E-4E22-8C27-F894B9B79C69"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IUIAutomationEventHandler
    {
        void HandleAutomationEvent([In, MarshalAs(UnmanagedType.Interface)] IUIAutomationElement sender, [In] int eventId);
    }
}
