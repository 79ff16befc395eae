/*
 * Declares the UI Automation element interface, matched by its GUID, that an event handler
 * receives as the event's sender. No member of it is called here.
 */
using System.Runtime.InteropServices;

namespace Microsoft.UIAutomation
{
    [ComImport, Guid("D22108AA-8AC5-49A5-837B-37BBB3D7591E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeIdentifier]
    public interface IUIAutomationElement
    {
    }
}
