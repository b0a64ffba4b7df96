using System.Runtime.InteropServices;

namespace mshtml
{
    /// <summary>
    /// COM import of the base HTML document interface that IHTMLDocument2 extends; the Guid
    /// identifies it. The program calls none of its own members.
    /// </summary>
    [ComImport, Guid("626FC520-A41E-11CF-A731-00A0C9082637"), TypeIdentifier]
    public interface IHTMLDocument
    {
    }
}
