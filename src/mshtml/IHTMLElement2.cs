/*
 * Declares two MSHTML element members used here: giving an element focus and finding its
 * descendant elements by tag name.
 */
namespace mshtml
{
    using System;
    using System.Runtime.InteropServices;

    [ComImport, TypeIdentifier, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("3050F434-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLElement2
    {
        [DispId(-2147416112)]
        void focus();
        [DispId(-2147417027)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IHTMLElementCollection getElementsByTagName([In, MarshalAs(UnmanagedType.BStr)] string v);
    }
}
