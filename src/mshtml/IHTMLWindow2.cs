/*
 * Declares the window member that returns its document. Together with IHTMLFrameBase2 it lets code
 * move from a frame element into the frame's document.
 */
namespace mshtml
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, Guid("332C4427-26CB-11D0-B483-00C04FD90119"), DefaultMember("item"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IHTMLWindow2 : IHTMLFramesCollection2
    {
        [DispId(0x47f)]
        IHTMLDocument2 document { [DispId(0x47f)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
