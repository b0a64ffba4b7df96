/*
 * Tree node carrying HyTreeView's per-row state: display flags, mouse-over flags read while
 * drawing, and the hit rectangles the view stores during drawing and tests clicks against.
 * Selected is a multi-selection flag kept apart from TreeView.SelectedNode.
 */
using Ralrabex.Engine3D.Model3D;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
	public class HyTreeNode : TreeNode
	{
		public bool Visible { get; set; }

		public bool Selected { get; set; }

		public bool Locked { get; set; }

		public bool MouseOnVisible { get; set; }

		public bool MouseOnSelected { get; set; }

		public bool MouseOnLocked { get; set; }

		public Rectangle VisibleRectangle { get; set; }

		public Rectangle SelectionRectangle { get; set; }

		public Rectangle LockRectangle { get; set; }

		public Rectangle ExtruderRectangle { get; set; }

		/// <summary>
		/// Reset and set again on every draw; clicks reach the extruder area only while it is true.
		/// </summary>
		public bool UseExtruderInfo;

		public HyTreeNode(string text, int imageIndex, int selectedImageIndex)
		{
			Text = text;
			ImageIndex = imageIndex;
			SelectedImageIndex = selectedImageIndex;
		}
	}
}
