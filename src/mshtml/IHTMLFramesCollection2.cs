/*
 * Declares an empty dual COM interface for the frames collection, matched by GUID through
 * TypeIdentifier.
 */
namespace mshtml
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("332C4426-26CB-11D0-B483-00C04FD90119")]
    public interface IHTMLFramesCollection2
    {
    }
}
