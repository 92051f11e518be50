/*
 * Declares the frame element member that returns the window inside a frame; IHTMLWindow2 then
 * leads to that frame's document.
 */
namespace mshtml
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3050F6DB-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IHTMLFrameBase2
    {
        [DispId(-2147415103)]
        IHTMLWindow2 contentWindow { [return: MarshalAs(UnmanagedType.Interface)] [DispId(-2147415103)] get; }
    }
}
