/*
 * Declares the part of the MSHTML document COM interface used here: the collection of all elements
 * and the frames collection, each reached through its dispatch ID.
 */
namespace mshtml
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        [DispId(0x3eb)]
        IHTMLElementCollection all { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x3eb)] get; }

        [DispId(0x3fb)]
        FramesCollection frames { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0x3fb)] get; }


    }
}
