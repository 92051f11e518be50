/*
 * Declares the script element's text property, read and written as a BSTR, for getting or
 * replacing a script's source.
 */
namespace mshtml
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface IHTMLScriptElement
    {
        string text { [DispId(0x3ee)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x3ee)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
