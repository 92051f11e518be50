/*
 * Declares the MSHTML element member that fires a named DOM event, optionally with an event
 * object, and returns a bool.
 */
namespace mshtml
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), TypeIdentifier, Guid("3050F673-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLElement3
    {
        [DispId(-2147417006)]
        bool FireEvent([In, MarshalAs(UnmanagedType.BStr)] string bstrEventName, [In, MarshalAs(UnmanagedType.Struct), Optional] ref object pvarEventObject);
    }
}
