/*
 * Interop declaration of the COM HTML document interface with only createStyleSheet, which returns
 * the new sheet as an IHTMLStyleSheet interface pointer.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), TypeIdentifier]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        [DispId(1071)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IHTMLStyleSheet createStyleSheet([In, MarshalAs(UnmanagedType.BStr)] string bstrHref = "", [In] int lIndex = -1);
    }
}
