/*
 * Interop view of the COM style sheet interface, exposing only cssText as a BSTR.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    /// <summary>
    /// ComImport with this GUID binds to the existing COM interface; TypeIdentifier marks it for
    /// type equivalence with other embedded copies.
    /// </summary>
    [ComImport, Guid("3050F2E3-98B5-11CF-BB82-00AA00BDCE0B"), TypeIdentifier]
    public interface IHTMLStyleSheet
    {
        [DispId(1014)]
        string cssText
        {
            [DispId(1014)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(1014)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}
