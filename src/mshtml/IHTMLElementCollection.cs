/*
 * Declares the MSHTML element collection: its length, lookup by name or index, and enumeration.
 * GetEnumerator goes through the framework's custom marshaler, which turns the COM enumerator into
 * an IEnumerator so foreach works.
 */
namespace mshtml
{
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;

    [ComImport, Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsDual), DefaultMember("item"), TypeIdentifier]
    public interface IHTMLElementCollection : IEnumerable
    {
        int length { [DispId(0x5dc)] get; [param: In] [DispId(0x5dc)] set; }
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The default member (dispatch ID 0). It returns the matching element as an IDispatch
        /// object, which callers cast to the element interfaces.
        /// </summary>
        [DispId(0)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object item([In, MarshalAs(UnmanagedType.Struct), Optional] object name, [In, MarshalAs(UnmanagedType.Struct), Optional] object index);
    }
}
