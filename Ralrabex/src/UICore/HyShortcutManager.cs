/*
 * Maps a key event, its modifier keys and the current draw mode to one application action. Most
 * keys send a command type through the command manager singleton, sometimes with a payload such as
 * the selected models or a bool. Ctrl+Y and Ctrl+Z call the history manager directly instead.
 * ExecuteKeyCode reads the draw mode from the mode manager first, and only Escape in
 * orient-on-surface mode is handled before the draw mode filter. Inside the allowed modes, KeyDown
 * is split by the exact modifier value, and a Shift KeyUp closes the shift view state that the
 * Shift default case opens. The Shortcuts table is static text for display and is not read by
 * ExecuteKeyCode.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

#endregion

namespace Ralrabex.UICore
{
    /// <summary>
    /// Singleton that turns key events into commands sent through HyCommandManager; each call only
    /// emits commands and keeps no state of its own.
    /// </summary>
    public class HyShortcutManager
    {
        /// <summary>
        /// Only KeyDown, and KeyUp of the Shift key, lead to an action in ExecuteKeyCode; KeyPress
        /// is never acted on.
        /// </summary>
        public enum KeyEventType
        {
            KeyDown,
            KeyPress,
            KeyUp
        }

        /// <summary>
        /// The keys that ExecuteKeyCode takes and what each does, as Help > Quick guide lists them;
        /// kept in step with its switch.
        /// </summary>
        public static readonly Dictionary<string, string> Shortcuts = new Dictionary<string, string>
        {
            { "Ctrl+O", "Open a model" },
            { "Ctrl+S", "Save the model" },
            { "Ctrl+A", "Select all" },
            { "Ctrl+C", "Copy" },
            { "Ctrl+V", "Paste" },
            { "Ctrl+Z", "Undo" },
            { "Ctrl+Y", "Redo" },
            { "Ctrl+G", "Group / ungroup the selected models" },
            { "Ctrl+R", "Auto position" },
            { "Ctrl+L", "Layer control" },
            { "Ctrl+M", "Manual support editor on / off" },
            { "Ctrl+U", "Slice options" },
            { "Ctrl+P", "Print" },
            { "Ctrl+I", "Convert an image" },
            { "Ctrl+`", "Script console on / off" },
            { "Delete, Backspace", "Delete" },
            { "Esc", "Cancel" },
            { "D", "Separate the selected model" },
            { "M", "Merge the selected models" },
            { "S", "Orient on surface" },
            { "P", "Perspective view" },
            { "O", "Orthographic view" },
            { "Arrow keys, NumPad 4 6 8 2", "Turn the camera" },
            { "+, -", "Zoom in, out" },
            { "Shift+W, S, A, D, X, Q", "Top, front, left, right, bottom, rear view" },
            { "Shift+E", "Center view" },
            { "Shift+F", "Fit to view" }
        };

        /// <summary>
        /// Set by the first GetInstance call and never cleared, so every later call returns the
        /// same object.
        /// </summary>
        private static HyShortcutManager m_Instance;

        /// <summary>
        /// Private, so GetInstance is the only way to obtain an instance.
        /// </summary>
        private HyShortcutManager()
        {
        }

        /// <summary>
        /// Lazy creation with no locking, so the first call is expected on the UI thread.
        /// </summary>
        public static HyShortcutManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyShortcutManager();
            }
            return m_Instance;
        }

        /// <summary>
        ///     실행 성공했으면 true 반환, 실패하면 false 반환.
        /// </summary>
        public bool ExecuteKeyCode(Keys modifiers, Keys keyCode, KeyEventType keyEventType)
        {
            // Starts true and becomes false only in the default branches, the unhandled modifier
            // branch and the disallowed-mode branch. A matched case whose guard sends nothing
            // therefore still reports true.
            var bExecuted = true;
            // Read once here and used for both the Escape check and the mode filter; the Ctrl+M
            // case reads the mode again on its own.
            var drawMode = HyModeManager.GetInstance().DrawMode;
            // Escape during orient-on-surface is checked before the draw mode filter, because that
            // mode is not in the list below and Escape would otherwise be ignored there.
            if (keyCode == Keys.Escape && drawMode == Hy3DDrawMode.DRAW_MODE_ORIENT_ON_SURFACE)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_CANCEL);
                return bExecuted;
            }

            // Shortcuts apply only in these draw modes; in any other mode every key reports false.
            if (drawMode == Hy3DDrawMode.DRAW_MODE_MODEL ||
                drawMode == Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT ||
                drawMode == Hy3DDrawMode.DRAW_MODE_SHADED_EDGE ||
                drawMode == Hy3DDrawMode.DRAW_MODE_SHADED_POINT ||
                drawMode == Hy3DDrawMode.DRAW_MODE_STAGE_EDIT)
            {
                // In an allowed mode, a KeyPress or a KeyUp of any key other than ShiftKey matches
                // neither branch, does nothing and still returns true.
                if (keyEventType == KeyEventType.KeyDown)
                {
                    // Modifiers must equal Control exactly, so Ctrl+Shift or Ctrl+Alt combinations
                    // fall through to the final else and return false.
                    if (modifiers == Keys.Control)
                    {
                        // Each case matches one letter with Control alone, e.g. Ctrl+S arrives as
                        // modifiers Control and keyCode S and sends the save command.
                        switch (keyCode)
                        {
                            case Keys.A:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_SHORT_SELECT_ALL);
                                break;
                            case Keys.C:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_COPY);
                                break;
                            case Keys.G:
                                {
                                    // A null context, or one that is not a Hy3DControl, makes
                                    // Ctrl+G do nothing while still returning true.
                                    var oContext = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                    if (oContext != null)
                                    {
                                        var oSelectedList = oContext.Get3DView().GetSelectedModels();

                                        // With nothing selected, Ctrl+G does nothing but still
                                        // reports true.
                                        if (oSelectedList.Count > 0)
                                        {
                                            // Only the first selected model decides between group
                                            // and ungroup; a first model that is a grouped child
                                            // (neither None nor Parent) matches no case and
                                            // nothing is sent.
                                            switch (oContext.Get3DView().GetSelectedModels()[0].GroupedModel)
                                            {
                                                case Hy3DPrintModel.GroupedState.None:
                                                    // The whole selection is sent, so with three models
                                                    // selected and the first one ungrouped, all three
                                                    // are passed to the group command.
                                                    HyCommandManager.GetInstance()
                                                                    .NotifyCommand(
                                                                                   this,
                                                                                   HyCommandType.CMD_MODEL_GROUP,
                                                                                   oSelectedList);
                                                    break;
                                                case Hy3DPrintModel.GroupedState.Parent:
                                                    // A parent first model ungroups the same full
                                                    // selection list that the group case would send.
                                                    HyCommandManager.GetInstance()
                                                                    .NotifyCommand(
                                                                                   this,
                                                                                   HyCommandType.CMD_MODEL_UNGROUP,
                                                                                   oSelectedList);
                                                    break;
                                            }
                                        }
                                    }
                                }
                                break;
                            case Keys.I:
                                // Every command in this branch passes this as the sender except
                                // Ctrl+M, which passes null.
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_IMAGE_CONVERT);
                                break;
                            case Keys.O:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_LOAD);
                                break;
                            case Keys.L:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(
                                                               this,
                                                               HyCommandType.CMD_VIEW_LAYER_CONTROL,
                                                               true);
                                break;
                            case Keys.P:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_PRINT);
                                break;
                            case Keys.M:
                                // Ctrl+M toggles the manual support editor: it asks to enter when
                                // not already in support edit mode and to leave when in it.
                                var bSupportEdit = HyModeManager.GetInstance().DrawMode ==
                                                   Hy3DDrawMode.DRAW_MODE_SUPPORT_EDIT;
                                // Example: in DRAW_MODE_MODEL bSupportEdit is false, so true is
                                // sent; in DRAW_MODE_SUPPORT_EDIT false is sent.
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null,
                                                               HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE, !bSupportEdit);
                                break;
                            case Keys.R:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_MODEL_AUTOPOSITION_REQ);
                                break;
                            case Keys.S:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SAVE);
                                break;
                            case Keys.U:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_POPUP_PRINTOPTIONS, true);
                                break;
                            case Keys.V:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_PASTE);
                                break;
                            case Keys.Y:
                                // Redo and undo bypass the command manager and act on the history
                                // manager singleton directly.
                                HyHistoryManager.GetInstance().DoRedo();
                                break;
                            case Keys.Z:
                                HyHistoryManager.GetInstance().DoUndo();
                                break;
                            // Keys.Oemtilde is the key that the Shortcuts table lists as Ctrl+`.
                            case Keys.Oemtilde:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CONSOLE);
                                break;
                            // An unlisted Ctrl key, e.g. Ctrl+B, reports false so the caller can
                            // pass the key on.
                            default:
                                bExecuted = false;
                                break;
                        }
                    }
                    else if (modifiers == Keys.None)
                    {
                        // This branch handles keys pressed with no modifier, so a plain letter
                        // here is distinct from the same letter with Control or Shift.
                        switch (keyCode)
                        {
                            // Each arrow key shares its command with a numeric keypad key,
                            // matching the Shortcuts entry for camera turning.
                            case Keys.Left:
                            case Keys.NumPad4:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_LEFT);
                                break;
                            case Keys.Right:
                            case Keys.NumPad6:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_RIGHT);
                                break;
                            case Keys.Up:
                            case Keys.NumPad8:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_UP);
                                break;
                            case Keys.Down:
                            case Keys.NumPad2:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_DOWN);
                                break;
                            // Keys.Add and Keys.Subtract are the numeric keypad keys, while
                            // Oemplus and OemMinus are on the main keyboard, so both rows zoom.
                            case Keys.Add:
                            case Keys.Oemplus:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_ZOOM_IN);
                                break;
                            case Keys.Subtract:
                            case Keys.OemMinus:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_SHORT_CAMERA_ZOOM_OUT);
                                break;
                            // Backspace and Delete both delete, so the focused control must not be
                            // a text field when this is called.
                            case Keys.Back:
                            // Backspace and Delete both send the generic model delete with no
                            // payload.
                            case Keys.Delete:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_DELETE);
                                break;
                            // Reached only in the allowed modes; Escape in orient-on-surface mode
                            // has already been handled before the mode filter.
                            case Keys.Escape:
                                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_CANCEL);
                                break;
                            case Keys.D:
                                {
                                    // As with Ctrl+G, a context that is not a Hy3DControl makes D
                                    // a no-op that returns true.
                                    var oContext = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                    if (oContext != null)
                                    {
                                        // Separate works on exactly one selected model; zero or
                                        // several selected models do nothing but still report
                                        // true.
                                        if (oContext.Get3DView().GetSelectedModels().Count != 1)
                                        {
                                            // This break leaves the switch, so no separate command
                                            // is sent and bExecuted stays true.
                                            break;
                                        }
                                        var oModel = oContext.Get3DView().GetSelectedModels()[0];
                                        // The single model itself is the payload, not the
                                        // selection list used by Ctrl+G.
                                        HyCommandManager.GetInstance()
                                                        .NotifyCommand(
                                                                       this,
                                                                       HyCommandType.CMD_MODEL_SEPARATE,
                                                                       oModel);
                                    }
                                }
                                break;
                            // Plain P switches to perspective, while Ctrl+P is handled in the
                            // Control branch and prints.
                            case Keys.P:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_VIEW_PERSPECTIVE);
                                break;
                            case Keys.O:
                            {
                                // As in the other cases, a context that is not Hy3DControl does
                                // nothing.
                                var hy3dContext = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                // The orthographic switch is skipped while the support view is
                                // shown.
                                if (hy3dContext == null || hy3dContext.SupportView)
                                    break;
                                // Reached only with a Hy3DControl context whose SupportView is
                                // false.
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_VIEW_ORTHO);
                                }
                                break;
                            case Keys.S:
                                // If this command puts the draw mode into orient-on-surface, later
                                // keys fall outside the mode filter and return false, and only
                                // Escape is handled there.
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_START_MODEL_ORIENTONSURFACE);
                                break;
                            case Keys.M:
                                {
                                    // Merge reads the selection count here but sends no model
                                    // list, unlike separate and group.
                                    var oContext = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                                    if (oContext != null)
                                    {
                                        // Merge needs at least two selected models.
                                        if (oContext.Get3DView().GetSelectedModels().Count < 2)
                                        {
                                            // With zero or one model selected, no command is sent
                                            // and the method still returns true.
                                            break;
                                        }
                                        HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_MERGE);
                                    }
                                }

                                break;
                            // An unlisted plain key, e.g. a digit on the main row, reports false.
                            default:
                                bExecuted = false;
                                break;
                        }
                    }
                    else if (modifiers == Keys.Shift)
                    {
                        // The view commands in this branch pass null as the sender.
                        switch (keyCode)
                        {
                            case Keys.W:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_TOP);
                                break;
                            case Keys.S:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_FRONT);
                                break;
                            case Keys.A:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_LEFT);
                                break;
                            case Keys.D:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_RIGHT);
                                break;
                            case Keys.X:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_BOTTOM);
                                break;
                            case Keys.Q:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_REAR);
                                break;
                            case Keys.E:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_CENTER);
                                break;
                            case Keys.F:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(null, HyCommandType.CMD_GL_VIEW_FIT);
                                break;

                            // Any other Shift key lands here and is reported as handled, including
                            // ShiftKey itself. If the caller passes the KeyEventArgs values,
                            // pressing Shift alone arrives as modifiers Shift with keyCode
                            // ShiftKey and sends true. Shift+Z likewise sends true and is not
                            // passed on.
                            default:
                                HyCommandManager.GetInstance()
                                                .NotifyCommand(this, HyCommandType.CMD_GL_VIEW_SHIFT, true);
                                break;
                        }
                    }
                    else
                    {
                        // Combinations such as Alt+S or Ctrl+Shift+S match none of the exact
                        // modifier values and report false.
                        bExecuted = false;
                    }
                }
                else if (keyEventType == KeyEventType.KeyUp && keyCode == Keys.ShiftKey)
                {
                    // Pairs with the Shift default case above: pressing Shift sends true and
                    // releasing it sends false. The release is only sent when the draw mode is one
                    // of the allowed modes at that moment.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GL_VIEW_SHIFT, false);
                }
            }
            else
            {
                // Outside the allowed modes every event reports false, including Escape in any
                // mode other than orient-on-surface.
                bExecuted = false;
            }
            // The caller uses this to tell whether the key was taken; true does not mean a command
            // was actually sent.
            return bExecuted;
        }
    }
}
