using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.UICore;

namespace Ralrabex.Engine3D
{
    /// <summary>
    /// The 3D view's right-click menu: the Edit menu's model commands (copy, delete, hide, show).
    /// Clicking on a model that is not selected selects it first, so the commands act on it.
    /// </summary>
    public class Hy3DContextMenu
    {
        private readonly Hy3DControl mControl;

        public Hy3DContextMenu(Hy3DControl control)
        {
            mControl = control;
        }

        private ToolStripMenuItem Item(HyTextMenuEdit text, HyCommandType command)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(HyLanguageManager.GetInstance().GetText(text.ToString()).Replace("\r\n", ""));
            item.Click += (s, e) => HyCommandManager.GetInstance().NotifyCommand(this, command);
            return item;
        }

        public void ShowContextMenu(Hy3DPrintModel model, Point location)
        {
            Hy3DView view = mControl.Get3DView();
            if (model != null && !model.Selected)
            {
                // as a left click selects: the model view replaces the selection with this model
                HyCommandManager.GetInstance().NotifyCommand(mControl, HyCommandType.CMD_MODEL_SELECT,
                    new object[] { view, view.GetSelectedModels(), new List<Hy3DPrintModel>() { model }, false });
            }

            bool anySelected = view.GetSelectedModels().Count > 0;
            ContextMenuStrip menu = new ContextMenuStrip();
            ToolStripMenuItem copy = Item(HyTextMenuEdit.EDIT_COPY, HyCommandType.CMD_MODEL_COPY);
            ToolStripMenuItem delete = Item(HyTextMenuEdit.EDIT_DELETE, HyCommandType.CMD_MODEL_DELETE);
            ToolStripMenuItem hide = Item(HyTextMenuEdit.EDIT_HIDE, HyCommandType.CMD_MODEL_HIDE_SELECTED);
            copy.Enabled = delete.Enabled = hide.Enabled = anySelected;
            menu.Items.Add(copy);
            menu.Items.Add(delete);
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add(hide);
            menu.Items.Add(Item(HyTextMenuEdit.EDIT_HIDE_UNSELECTED, HyCommandType.CMD_MODEL_HIDE_UNSELECTED));
            menu.Items.Add(Item(HyTextMenuEdit.EDIT_HIDE_ALL, HyCommandType.CMD_MODEL_HIDE_ALL));
            menu.Items.Add(Item(HyTextMenuEdit.EDIT_SHOW_ALL, HyCommandType.CMD_MODEL_SHOW_ALL));
            menu.Closed += (s, e) => menu.Dispose();
            menu.Show(mControl, location);
        }
    }
}
