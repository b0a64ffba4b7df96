// Stand-in for SharpShell (the file manager's host library, not served): the members the thumbnail
// handler uses. The file manager's part, handing the handler a file's stream, is done by the
// example program in ElreVan/example.
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;

namespace SharpShell.Attributes
{
    public enum AssociationType
    {
        ClassOfExtension,
    }

    /// <summary>
    /// Names the file types (here by extension) whose items the server handles.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class COMServerAssociation : Attribute
    {
        public COMServerAssociation(AssociationType associationType, params string[] associations)
        {
            AssociationType = associationType;
            Associations = associations;
        }

        public AssociationType AssociationType { get; private set; }
        public string[] Associations { get; private set; }
    }
}

namespace SharpShell.SharpThumbnailHandler
{
    /// <summary>
    /// A thumbnail handler: the host hands it the selected item's stream and asks for a bitmap.
    /// </summary>
    public abstract class SharpThumbnailHandler
    {
        /// <summary>
        /// The stream of the item the host asks a thumbnail for.
        /// </summary>
        protected Stream SelectedItemStream { get; private set; }

        protected abstract Bitmap GetThumbnailImage(uint width);

        protected void LogError(string message)
        {
            Trace.TraceError(GetType().Name + ": " + message);
        }
    }
}
