/*
 * Hosts the application's toolbar, text menu and status strip inside one UserControl and keeps
 * their buttons and menu items in step with events raised elsewhere in the program. The
 * constructor builds the content objects, hands them to the toolbar implementation, registers this
 * control as a form editor under a fixed name and subscribes to draw-mode changes on the mode
 * manager singleton. Mouse input is forwarded to the toolbar manager singleton as touch states.
 * Commands arrive through UpdateStatus, which moves the call onto the UI thread; _UpdateStatus
 * then switches on the command type, finds each button or menu item by name, and sets its enabled,
 * visible, checked or toggle state. After every command it also refreshes the undo/redo icons.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.UICore;
using Ralrabex.Engine3D.Model3D;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.ThirdParty.Communication;
using Ralrabex.ThirdParty.Util;
using Ralrabex.ThirdParty.Platform;

namespace Ralrabex.UIs.UIComponents
{
  public partial class HyToolStrip : UserControl, IHyFormEditor
  {
    #region Variables
    /// <summary>
    /// component editor id name
    /// </summary>
    private const string HY_EDITOR_NAME = "HyToolStrip";

    /// <summary>
    /// toobar implement 
    /// </summary>
    private HyToolBarImplement_2D m_TooBarImplement;
    #endregion ~Variables

    #region Constructor/Destructor
    /// <summary>
    /// ToolStrip UserControl초기화하고 탭 메뉴(텍스트 메뉴)를 세팅하는 생성자
    /// </summary>
    public HyToolStrip()
    {
      // At design time the constructor returns before InitializeComponent. No mouse or resize
      // handlers are wired, no content is built, the editor is not registered and the mode
      // subscription is not made, so m_TooBarImplement stays null in the designer.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;

      // This must run first. It sets the designer size of 150 by 75 and attaches the mouse and
      // resize handlers, and the toolbar content below reads Width and Height while they still
      // hold those designer values.
      InitializeComponent();
      // Switches on user painting before any content is attached, so the first paint already goes
      // through the OnPaint override.
      InitializeControlStyle();

      // The toolbar content is sized from the control's current Width and Height and is given the
      // toolbar manager singleton, which later calls in this class look up buttons and menu items
      // through.
      HyToolBarContent tooBarContent = new HyToolBarContent(HyToolBarManager.GetInstance(), Width, Height);
      // The text-menu content receives this control, so it is tied to this instance rather than to
      // a separate form.
      HyTextMenuContent textMenuContent = new HyTextMenuContent(this);
      // The status strip is created here and docked to the bottom before it is added. It is also
      // passed to SetToolStripPanel below, so the implementation can position the toolbar and menu
      // around it.
      HyStatusStrip statusStrip = new HyStatusStrip();
      statusStrip.Dock = DockStyle.Bottom;
      // The strip is added to Controls before SetToolStripPanel runs, so the implementation finds
      // it already parented to this control.
      Controls.Add(statusStrip);

      // create toobar implement instance
      m_TooBarImplement = tooBarContent.GetTooBarImplement();
      // OnResize and _UpdateStatus read m_TooBarImplement without checking for null, so the field
      // is assigned, and this wiring call made, before registration and the mode subscription can
      // route any work to them.
      m_TooBarImplement.SetToolStripPanel(this, tooBarContent, textMenuContent, statusStrip);

      // register command listner
      RegisterEditor();

      // Disposal is the only point where the mode-change subscription is removed. Without this
      // hook the mode manager singleton would keep a reference to this control and go on calling
      // OnDrawModeChange after the control is gone.
      this.Disposed += HyToolStrip_Disposed;

      // Paired with the removal in HyToolStrip_Disposed. Subscribing here, after the toolbar
      // implementation exists, means a mode change never finds the menu unbuilt.
      HyModeManager.GetInstance().OnModeChange += OnDrawModeChange;
    }

    /// <summary>
    /// Runs once when the control is disposed and undoes the subscription made at the end of the
    /// constructor.
    /// </summary>
    private void HyToolStrip_Disposed(object sender, EventArgs e)
    {
      // The same method group is removed as was added, so the delegate matches and the
      // subscription is actually dropped.
      HyModeManager.GetInstance().OnModeChange -= OnDrawModeChange;
    }

    /// <summary>
    /// Only two transitions change anything. Going from slice mode to slice-model overlay disables
    /// the three view-type menu items, and going from the overlay back to slice mode re-enables
    /// them. Every other pair of modes, including entering the overlay from any mode other than
    /// slice, leaves the items as they are. The method returns false in every case.
    /// </summary>
    private bool OnDrawModeChange(object sender, Hy3DDrawMode ePrevMode, Hy3DDrawMode eCurrentMode)
    {
      // Both the previous and the current mode must match. For example, a change from modeling
      // straight to overlay does not disable the items, because ePrevMode is not slice.
      if (ePrevMode == Hy3DDrawMode.DRAW_MODE_SLICE && eCurrentMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY)
      {
        SetViewTypeGroupEnableState(false);
      }
      else if (ePrevMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY && eCurrentMode == Hy3DDrawMode.DRAW_MODE_SLICE)
      {
        // This is the reverse transition. It restores exactly what the first branch disabled, so
        // the two branches stay symmetric only while both touch the same three items.
        SetViewTypeGroupEnableState(true);
      }

      // The return value is constant; no path through the method reports anything other than false
      // to the mode manager.
      return false;
    }

    /// <summary>
    /// The mode manager may raise its event from a thread other than the UI thread, and WinForms
    /// items must be changed on the thread that owns the control.
    /// </summary>
    private void SetViewTypeGroupEnableState(bool bEnabled)
    {
      if (this.InvokeRequired)
      {
        // BeginInvoke queues the call and returns at once, so the mode-change handler finishes
        // before the menu items actually change.
        BeginInvoke(new Action<bool>(_SetViewTypeGroupEnableState), bEnabled);
        return;
      }

      // The UI thread is already running, so the change is applied directly and takes effect
      // before this method returns.
      _SetViewTypeGroupEnableState(bEnabled);
    }

    /// <summary>
    /// Looks up the modeling, point and edge view-mode items by the string form of their enum
    /// names. An item that is not found, or is not a ToolStripMenuItem, yields null and is skipped,
    /// so a menu layout without one of them is tolerated.
    /// </summary>
    private void _SetViewTypeGroupEnableState(bool bEnabled)
    {
      ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
      if (menuItem != null)
      {
        menuItem.Enabled = bEnabled;
      }

      menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
      if (menuItem != null)
      {
        menuItem.Enabled = bEnabled;
      }

      menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
      if (menuItem != null)
      {
        menuItem.Enabled = bEnabled;
      }
    }
    #endregion ~Constructor/Destructor

    #region Event definition
    #endregion ~Event definition

    #region Event handler
    /// <summary>
    /// horizontal control overrides memory buffer control
    /// </summary>
    void InitializeControlStyle()
    {
      // UserPaint routes painting through OnPaint, ResizeRedraw repaints the whole control after
      // every size change, and AllPaintingInWmPaint skips the separate background-erase step.
      // Together these keep the toolbar drawn in a single pass on each paint.
      SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
    }

    /// <summary>
    /// UserControl EventHandler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="bDirty"></param>
    void OnContentScreenUpdate(object sender, bool bDirty)
    {
      // nothing - 
    }

    /// <summary>
    /// On Paint event
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      // The null check covers a designer-created instance, where the constructor returned before
      // the implementation was assigned. base.OnPaint is not called, so all drawing comes from
      // RefreshContent, and handlers attached to this control's Paint event are not raised.
      if (m_TooBarImplement != null)
      {
        // Each paint, including the full repaint that ResizeRedraw forces after a size change,
        // asks the implementation to redraw the toolbar content.
        m_TooBarImplement.RefreshContent();
      }
    }
    #endregion ~Event handler

    #region User event handler
    /// <summary>
    /// mouse down
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseDown(object sender, MouseEventArgs e)
    {
      // e.X and e.Y are client coordinates of this control, so the toolbar manager hit-tests
      // buttons in the same space the toolbar content was sized in.
      HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.DOWN, e.X, e.Y);
    }

    /// <summary>
    /// mouse enter
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseEnter(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// mouse move
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseMove(object sender, MouseEventArgs e)
    {
      // Every mouse move over the control is forwarded, whether or not a button is held, so the
      // manager receives the full pointer path.
      HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.MOVE, e.X, e.Y);
    }

    /// <summary>
    /// mouse up
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseUp(object sender, MouseEventArgs e)
    {
      // The UP state is sent with the release position, which lets the manager tell a release over
      // a button apart from one elsewhere.
      HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.UP, e.X, e.Y);
    }

    /// <summary>
    /// mouse leave
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseLeave(object sender, EventArgs e)
    {
      // Leaving sends NONE with coordinates 0,0. These carry no position; they reset the manager's
      // touch state, so a press that ends outside the control does not leave a button looking
      // pressed.
      HyToolBarManager.GetInstance().OnTouchEventSync(HyTouchState.NONE, 0, 0);
    }

    /// <summary>
    /// resize
    /// TextMenu Height 고려해서 ToolBar 크기 조정
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnResize(object sender, EventArgs e)
    {
      // The height is forced to the text-menu height plus the toolbar height for the current icon
      // size, and the width is kept. Setting Size here raises Resize again, but the second pass
      // computes the same size, so nothing changes and the recursion stops. For example, with a
      // menu height of 20 and a medium toolbar of 50, a drag to 800 by 300 ends at 800 by 70.
      switch (m_TooBarImplement.ToolStripSize)
      {
        // Each toolbar size has its own height constant, and the text-menu height is added in
        // every case because the menu sits above the toolbar in the same control.
        case HyToolStripSize.SMALL:
          this.Size = new Size(this.Width, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_SMALL);
          break;
        case HyToolStripSize.MEDIUM:
          this.Size = new Size(this.Width, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_MEDIUM);
          break;
        case HyToolStripSize.LARGE:
          this.Size = new Size(this.Width, HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE);
          // A ToolStripSize value outside these three cases matches no branch and leaves the size
          // as the layout set it.
          break;
      }
      // Runs after the height is corrected, so the implementation lays the toolbar out with the
      // final Width and Height rather than the size that triggered the event.
      m_TooBarImplement.DoToolBarSizeChange(Width, Height);
    }
    #endregion ~User event handler

    #region IHyFormEditor member
    /// <summary>
    /// IHyFormEditor member
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eCommand"></param>
    /// <param name="arrArgs"></param>
    public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
    {
      // Commands can come from worker threads such as communication or slicing, so the call is
      // queued onto the UI thread. BeginInvoke returns without waiting, and arrArgs is passed as
      // the same array reference, so any change a caller makes to the array afterwards is what the
      // handler reads.
      if (InvokeRequired)
      {
        BeginInvoke(new Action<object, HyCommandType, object[]>(_UpdateStatus), sender, eCommand, arrArgs);
        return;
      }

      // The UI thread is already running, so the command is handled synchronously and its menu
      // changes are visible as soon as this method returns.
      _UpdateStatus(sender, eCommand, arrArgs);
    }

    /// <summary>
    /// The layout of arrArgs depends on the command. Most cases unbox arrArgs[0] directly, so a
    /// caller must send the expected type in the expected slot. A break inside any case only leaves
    /// the switch; the undo/redo refresh after the switch still runs for every command, including
    /// those whose case body does nothing.
    /// </summary>
    private void _UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
    {
      switch (eCommand)
      {

        #region COMMAND_COLLECTIONS_MODELLIST
        // Select, deselect and delete-complete all rebuild the same set of edit, view and file
        // items from the current selection count.
        case HyCommandType.CMD_MODEL_SELECT:
        case HyCommandType.CMD_MODEL_DESELECT:
        case HyCommandType.CMD_MODEL_DELETE_COMPLETE:
          {
            // The mode is read from the singleton at handling time, not at the time the command
            // was raised, so a queued command uses whatever mode is current when it runs.
            Hy3DDrawMode eMode = HyModeManager.GetInstance().DrawMode;

            // DrawMode is treated as a flags enum. When the no-editable flag is set, the whole
            // selection update is skipped and the items keep their previous state, while the
            // undo/redo refresh after the switch still runs.
            if (eMode.HasFlag(Hy3DDrawMode.DRAW_MODE_NO_EDITABLE_FLAG))
              break;

            // arrArgs[0] must be the 3D view. SelectedPrintModelCount drives most items here;
            // SelectedPrintableModelCount, read further down, drives manual support, layer control
            // and orient-on-surface.
            int iSelectedCount = (arrArgs[0] as Hy3DView).SelectedPrintModelCount;

            // With no model selected, a selected support or a current stage counts as one
            // selection, so the edit items stay usable for them. For example, 0 models with a
            // support selected gives 1 and enables delete and copy; 0 models with no support and
            // no stage stays 0 and disables them.
            if (iSelectedCount == 0)
            {
              // The support check comes first; the stage check is reached only when no support is
              // selected, but both give the same count of 1.
              if (HySupportManager.GetInstance().SelectedSupport != null)
              {
                iSelectedCount = 1;
              }
              else if (HyStageManager.GetInstance().CurrentStage != null)
              {
                iSelectedCount = 1;
              }
            }
            HyButton button = null;

            // menu
            ToolStripMenuItem menuItem = null;
            // Declared here and assigned only after the file and edit items are updated; it holds
            // the object-sink setting for the manual-support decision.
            bool bIsObjectSink;
            // Every lookup goes through the string form of the enum name. A missing item returns
            // null and is skipped, so each item is updated independently of the others.
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              // Saving a model needs something selected. The same iSelectedCount > 0 rule is
              // applied to each of the following edit items.
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            // The button and the menu item for the same action are looked up together and set from
            // the same condition, so the toolbar and the menu agree.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = iSelectedCount > 0;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DISPLAY_SIZE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_SEPARATE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MERGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_HIDE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            // Hide-unselected, hide-all and show-all follow the selection count too, so with
            // nothing selected they are disabled like the rest of the edit group.
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_HIDE_UNSELECTED.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_HIDE_ALL.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_SHOW_ALL.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }

            // tool bar: edit
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.AUTO_POSITION) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = iSelectedCount > 0;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_ACTION_FIT.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = iSelectedCount > 0;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = iSelectedCount > 0;
            }
            // The manual-support item is looked up first, but it is set only after the object-sink
            // value is known.
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;

            bIsObjectSink = false;
            // Object sink is read only for FDM devices; on any other device bIsObjectSink stays
            // false and does not block manual support.
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
              // The current material is treated as an FFF material. Any nonzero ObjectSink counts
              // as sinking; for example 0.0 gives false and 0.3 gives true.
              bIsObjectSink = (HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).ObjectSink == 0.0f ? false : true;
            }

            if (menuItem != null)
            {
              // Manual support is enabled only when at least one printable model is selected and
              // no object sink is set. For example, 2 printable models with a sink of 0.3 leaves
              // it disabled, and a selected support alone never enables it, because this count has
              // no fallback.
              menuItem.Enabled = ((arrArgs[0] as Hy3DView).SelectedPrintableModelCount <= 0 || bIsObjectSink) ? false : true;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              // Layer control uses the printable-model count directly, so the support or stage
              // fallback above does not enable it.
              button.Enable = (arrArgs[0] as Hy3DView).SelectedPrintableModelCount > 0;
            }
            if (menuItem != null)
            {
              // The menu item copies the button's state rather than recomputing the condition,
              // which keeps the two identical.
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              // Orient-on-surface uses the same printable-model rule as layer control, and its
              // menu item below mirrors the button in the same way.
              button.Enable = (arrArgs[0] as Hy3DView).SelectedPrintableModelCount > 0;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            break;
          }

        // Selecting a layer start position needs no toolbar change; the case exists so only the
        // undo/redo refresh runs.
        case HyCommandType.CMD_MODEL_LAYER_START_POSITION_SELECT:
            break;

        // Visibility and color changes of a model leave every button and menu item unchanged here.
        case HyCommandType.CMD_MODEL_VISIBLE_CHANGED:
        case HyCommandType.CMD_MODEL_COLOR_CHANGED:
            break;

        case HyCommandType.CMD_MENU_CHANGE:
          {
            // arrArgs[0] is unboxed as HyMenuMode, and the toolbar manager rebuilds the text menu
            // for that mode.
            HyToolBarManager.GetInstance().UpdateTextMenu((HyMenuMode)arrArgs[0]);
          }
          break;


        // The start of orient-on-surface changes nothing here.
        case HyCommandType.CMD_START_MODEL_ORIENTONSURFACE:        // Start : Orient On Surface
            break;

        case HyCommandType.CMD_MODEL_DISPLAYSIZE_STATE_UPDATE:
          {
            // arrArgs[0] must be a boxed bool; any other type throws when unboxed.
            bool bRealSizeMax = (bool)arrArgs[0];

            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DISPLAY_SIZE.ToString()) as ToolStripMenuItem;
            // The check follows the flag: the item is checked while the size is shown.
            if (bRealSizeMax == true)
            {
              menuItem.Checked = true;
            }
            else
            {
              menuItem.Checked = false;
            }
          }
          break;

        case HyCommandType.CMD_MODEL_SEPARATE:
          {
            // The bool in arrArgs[0] is unboxed, so the argument must be present and of that type
            // even though the check state below is set by flipping.
            bool bSeparate = (bool)arrArgs[0];

            // menu
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_SEPARATE.ToString()) as ToolStripMenuItem;

            ToolStripMenuItem eacMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DISPLAY_SIZE.ToString()) as ToolStripMenuItem;

            if (menuItem != null)
            {
              // The check state flips on every separate command instead of being set from arrArgs,
              // so it stays right only if the commands arrive in on/off pairs. For example,
              // unchecked becomes checked on the first command and unchecked again on the second.
              // The display-size item is unchecked each time.
              menuItem.Checked = !menuItem.Checked;
              eacMenuItem.Checked = false;
            }
          }
          break;

        case HyCommandType.CMD_MODEL_MERGE:
          {
            // Merge follows the same pattern as separate: the bool must be present, and the check
            // state below is toggled.
            bool bMerge = (bool)arrArgs[0];

            // menu
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MERGE.ToString()) as ToolStripMenuItem;

            ToolStripMenuItem eacMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DISPLAY_SIZE.ToString()) as ToolStripMenuItem;

            if (menuItem != null)
            {
              // Each merge command flips the merge check and clears the display-size check, just
              // as the separate case does for its own item.
              menuItem.Checked = !menuItem.Checked;
              eacMenuItem.Checked = false;
            }
          }
          break;

        case HyCommandType.CMD_MODELLIST_LOADED:
          // The file path is read from arrArgs[2], so a loaded command must carry at least three
          // arguments. Its string form is added to the recent-files list.
          HyToolBarManager.GetInstance().UpdateRecentFiles(arrArgs[2].ToString());
          break;
        #endregion ~COMMAND_COLLECTIONS_MODELLIST

        #region COMMAND_COLLECTIONS_SHORTCUT
        // Each of the four camera shortcuts resets the toolbar to the center view: it updates the
        // view-mode icon and moves the menu check to the center item.
        case HyCommandType.CMD_SHORT_CAMERA_LEFT:
          {
            HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
            HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
          }
          break;

        // A right camera shortcut gets the same treatment as left, so any manual camera move shows
        // the center view as the current mode.
        case HyCommandType.CMD_SHORT_CAMERA_RIGHT:
          {
            HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
            HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
          }
          break;

        case HyCommandType.CMD_SHORT_CAMERA_UP:
          {
            HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
            HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
          }
          break;

        case HyCommandType.CMD_SHORT_CAMERA_DOWN:
          {
            HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
            HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
          }
          break;
        #endregion ~COMMAND_COLLECTIONS_SHORTCUT

        #region COMMAND_COLLECTIONS_GLCONTROL
        case HyCommandType.CMD_GL_FILE_OEPN_COMPLETED:
          // After a file finishes opening in the GL view, the view-mode icon and menu check return
          // to the center view, matching the camera shortcuts above.
          HyToolBarManager.GetInstance().UpdateIcon(HyButtonAction.VIEW_MODE_CENTER);
          HyToolBarManager.GetInstance().UpdateTextMenuCheckStatus(HyTextMenuView.VIEW_MODE_CENTER.ToString());
          break;
        #endregion ~COMMAND_COLLECTIONS_GLCONTROL

        #region COMMAND_COLLECTIONS_COMMUNICATION
        case HyCommandType.CMD_COMM_STATE_UPDATE:
          {
            // The parenthesised cast lets null through when no button is found but throws if the
            // button found is some other type, so the connection-state action must map to a status
            // button.
            HyStatusButton serialStateButton = (HyStatusButton)HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION);
            if (serialStateButton != null)
            {
              // arrArgs[0] is unboxed to HyComStatusType, and the status button draws its state
              // from that value.
              serialStateButton.SerialState = (HyComStatusType)arrArgs[0];
            }
          }
          break;

        case HyCommandType.CMD_COMM_MIRETO_PLUGIN:
          {
            // Plugging in enables the connection button and refreshes its icon so its drawing
            // matches the new state.
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;

            if (button != null)
            {
              button.Enable = true;
              m_TooBarImplement.UpdateIcon(button);
              // When the button exists, the USB-plugin menu mode is applied here and again just
              // below. The call after the if block makes sure the menu is updated even when the
              // button is missing.
              HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_PLUGIN);
            }
            HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_PLUGIN);

            // The print button is enabled as soon as a device is plugged in, and its icon is
            // refreshed to match.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_PRINT) as HyButton;
            if (button != null)
            {
              button.Enable = true;
              m_TooBarImplement.UpdateIcon(button);
            }
          }
          break;

        case HyCommandType.CMD_COMM_MIRETO_UNPLUGIN:
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
            if (button != null)
            {
              // When Wi-Fi connection is in use the connection button stays enabled after
              // unplugging, because a network connection can still reach the printer.
              if (!HyValue.USE_WIFI_CONNECTION)
              {
                button.Enable = false;
              }
              m_TooBarImplement.UpdateIcon(button);

              HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_UNPLUGGED);

              // The pause button is hidden and disabled only when the connection button was found,
              // because this lookup sits inside that check. The stop button below is handled
              // either way.
              button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
              if (button != null)
              {
                button.Visible = false;
                button.Enable = false;
              }
            }

            // Stop is hidden whether or not the connection button exists, so a print-control
            // button never stays visible after the device is removed.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
            if (button != null)
            {
              button.Visible = false;
              button.Enable = false;
            }

            // Opening an image is allowed again once no device is connected, matching the
            // printing-stopped case.
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = true;
            }

            // The unplugged menu mode is applied again here, so it takes effect even when the
            // connection button was not found above.
            HyToolBarManager.GetInstance().UpdateTextMenu(HyMenuMode.USB_UNPLUGGED);
          }
          break;
        // A port being unplugged changes nothing here; the unplug command above does the visible
        // work.
        case HyCommandType.CMD_COMM_PORT_UNPLUGGED:
            break;

        // Starting a print shows and enables pause and stop, with each menu item copying its
        // button. The visibility and enable flags are written only when they differ from the
        // current value.
        case HyCommandType.CMD_COMM_PRINTING_STARTED:
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              if (!button.Visible)
              {
                button.Visible = true;
              }
              if (!button.Enable)
              {
                button.Enable = true;
              }
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              if (!button.Visible)
              {
                button.Visible = true;
              }
              if (!button.Enable)
              {
                button.Enable = true;
              }
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }

            // For a non-Wi-Fi print the connection button is made not pickable while printing; the
            // printing-stopped and printing-completed cases set Pickable back to true.
            if (HyPrintControlManager.GetInstance().PrintConnectType != HyPrintConnectType.PRINT_CONNECT_WIFI)
            {
              button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
              if (button != null)
              {
                button.Pickable = false;
              }
            }

            // menu
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STATUS.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = true;
            }
            m_TooBarImplement.UpdateContent();

          }
          break;
        // Pausing turns the same button object into a resume button by changing its action and
        // then redraws its icon. From then on a lookup by PRINT_PAUSE may not find it, which is
        // why the resumed and monitoring cases fall back to PRINT_RESUME.
        case HyCommandType.CMD_COMM_PRINTING_PAUSED:
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.ButtonAction = HyButtonAction.PRINT_RESUME;
              button.Enable = true;
              m_TooBarImplement.UpdateIcon(button);
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }

            // Stop stays enabled during a pause, so a paused print can still be cancelled.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = true;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }

            // menu
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
          }
          break;

        case HyCommandType.CMD_COMM_PRINTING_RESUMED:
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
            // After a pause the button may be registered under the resume action, so the lookup
            // tries PRINT_PAUSE first and then PRINT_RESUME.
            if (button == null)
            {
              button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_RESUME) as HyButton;
            }
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              // The button is switched back to the pause action and redrawn, undoing the change
              // made in the paused case.
              button.ButtonAction = HyButtonAction.PRINT_PAUSE;
              button.Enable = true;
              m_TooBarImplement.UpdateIcon(button);
            }
            if (menuItem != null)
            {
              // The menu item keeps its PRINT_PAUSE lookup name, but its visible text is reset to
              // the localized pause text, because the monitoring case may have changed it to
              // resume.
              menuItem.Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.PRINT_PAUSE.ToString());
              menuItem.Enabled = button.Enable;
            }

            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = true;
            }
            // Here the menu item copies the button only when both exist, so a missing stop button
            // leaves the item unchanged.
            if (menuItem != null && button != null)
            {
              menuItem.Enabled = button.Enable;
            }

            // menu
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
          }
          break;

        // Stopping re-enables the slice button, hides pause and stop, makes the connection button
        // pickable again, re-enables firmware update and image opening, unchecks print status and
        // redraws the toolbar.
        case HyCommandType.CMD_COMM_PRINTING_STOPPED:
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_2) as HyButton;
            ToolStripMenuItem menuItem = null;
            if (button != null)
            {
              button.Enable = true;
            }
            // Pause is looked up only by PRINT_PAUSE here, with no fallback to PRINT_RESUME as in
            // the resumed case.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Visible = false;
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Visible = false;
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
            if (button != null)
            {
              button.Pickable = true;
            }
            // menu
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = true;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = true;
            }
            // Unlike the completed case, stopping also clears the print-status check and calls
            // UpdateContent.
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STATUS.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = false;
            }
            m_TooBarImplement.UpdateContent();
          }
          break;

        // Completion mirrors stopping, except that the pause and stop menu items are set to false
        // directly, the print-status item is left as it is, and UpdateContent is not called.
        case HyCommandType.CMD_COMM_PRINTING_COMPLETED:
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_2) as HyButton;
            ToolStripMenuItem menuItem = null;
            if (button != null)
            {
              button.Enable = true;
            }

            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Visible = false;
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }

            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_STOP) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STOP.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Visible = false;
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }

            // The connection button can be picked again once the print completes, reversing the
            // change made when printing started.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton;
            if (button != null)
            {
              button.Pickable = true;
            }

            // menu
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = true;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN_IMAGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = true;
            }

          }
          break;


        // The firmware-update rule is applied only when arrArgs has exactly two elements. Normally
        // the item is enabled when not on Wi-Fi, but on the base device HY_BASE_DEVICE_ID_DULE_PRO
        // it is the reverse. For example, bWifi true gives disabled on other devices and enabled
        // on that one.
        case HyCommandType.CMD_COMM_WIFI_CONNECTION_UPDATE:
          if (null != arrArgs)
          {
            if (arrArgs.Length == 2)
            {
              bool bWifi = (bool)arrArgs[0];

              ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_UPDATE_FW.ToString()) as ToolStripMenuItem;


              if (menuItem != null)
              {
                menuItem.Enabled = !bWifi;

                // The second assignment overrides the first on that device, so only its own rule
                // counts there.
                if (HyOptionManager.GetInstance().Current.Device.BaseDeviceID == HyBaseDeviceID.HY_BASE_DEVICE_ID_DULE_PRO)
                {
                  menuItem.Enabled = bWifi;
                }
              }
            }
          }
          // Runs even when arrArgs is null or of another length, so every Wi-Fi update re-applies
          // the current language to the toolbar.
          m_TooBarImplement.UpdateLanguage(HyLanguageManager.GetInstance().CurrentLanguage);
          break;

        // arrArgs[0] decides whether the connection button is usable, and RefreshContent then
        // redraws it.
        case HyCommandType.CMD_WIFI_USE_STATE_CHANGED:
          (HyToolBarManager.GetInstance().FindButton(HyButtonAction.STATE_COM_CONNECTION) as HyButton).Enable = (bool)arrArgs[0];
          HyToolBarManager.GetInstance().RefreshContent();

          break;
        // These communication updates need no toolbar change and fall through to a shared break.
        case HyCommandType.CMD_COMM_DEVICE_NAME_UPDATE:
        case HyCommandType.CMD_COMM_PRINTING_STOP_ASYNC:
        case HyCommandType.CMD_COMM_MONITORING_TEMP:
        case HyCommandType.CMD_COMM_MONITORING_LAST_PRINT_MESSAGE:
        case HyCommandType.CMD_COMM_FILAMENT_LOSTED:
          // nothing
          break;

        // Monitoring data arrives repeatedly while printing. The pause button is found under
        // either action; if neither lookup succeeds the case exits, and the undo/redo refresh
        // still runs.
        case HyCommandType.CMD_COMM_MONITORING:
          {
            // arrArgs[0] must be a HyPrintMetaData; the direct cast throws for any other type.
            HyPrintMetaData p = (HyPrintMetaData)arrArgs[0];

            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_PAUSE) as HyButton;
            if (button == null)
            {
              button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.PRINT_RESUME) as HyButton;
            }

            if (button == null)
              break;

            // The menu item is always looked up by the PRINT_PAUSE name; only its text changes
            // between pause and resume.
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_PAUSE.ToString()) as ToolStripMenuItem;

            // While heating or auto-tilting, pause is disabled on both the button and the menu,
            // and the toolbar is redrawn. Each flag is written only if it is currently set.
            if (p.PrintStatus == HyPrintStatus.HEATING || p.PrintStatus == HyPrintStatus.AUTO_TILTING)
            {
              if (button != null)
              {
                if (button.Enable == true)
                  button.Enable = false;
              }
              if (menuItem != null)
              {
                if (menuItem.Enabled == true)
                  menuItem.Enabled = false;
              }

              m_TooBarImplement.UpdateContent();
            }
            else
            {
              if (button != null)
              {
                // Outside heating and tilting, pause is re-enabled unless the printer reports
                // PAUSED. For example, the end of heating during a normal print enables the button
                // again.
                if (button.Enable == false && p.PrintStatus != HyPrintStatus.PAUSED)
                  button.Enable = true;
              }
              if (menuItem != null)
              {
                if (menuItem.Enabled == false && p.PrintStatus != HyPrintStatus.PAUSED)
                  menuItem.Enabled = true;
              }

              if (button != null)
              {
                // A PAUSED report turns the button into resume, enables it and redraws the icon,
                // which keeps the toolbar right when a pause starts on the printer rather than
                // from this program.
                if (p.PrintStatus == HyPrintStatus.PAUSED)
                {
                  button.ButtonAction = HyButtonAction.PRINT_RESUME;
                  button.Enable = true;
                  m_TooBarImplement.UpdateIcon(button);
                }
              }
              if (menuItem != null)
              {
                if (p.PrintStatus == HyPrintStatus.PAUSED)
                {
                  // The menu text becomes the localized resume text; the resumed case later sets
                  // it back to the pause text.
                  menuItem.Text = HyLanguageManager.GetInstance().GetText(HyButtonAction.PRINT_RESUME.ToString());
                  menuItem.Enabled = true;
                }
              }
            }
          }
          break;

        // arrArgs[0] sets the print-status check directly, with no toggling.
        case HyCommandType.CMD_PRINT_STATUS_UPDATE:
          {
            bool bChecked = (bool)arrArgs[0];
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_STATUS.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = bChecked;
            }
          }
          break;

        // The temperature-graph item is checked from arrArgs[0] in the same direct way.
        case HyCommandType.CMD_TEMPERATURE_GRAPHIC_UPDATE:
          {
            bool bChecked = (bool)arrArgs[0];
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_TEMPERATURE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = bChecked;
            }
          }
          break;

        // The camera-preview item mirrors arrArgs[0].
        case HyCommandType.CMD_CAMERA_PREVIEW_UPDATE:
          {
            bool bChecked = (bool)arrArgs[0];
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.PRINT_CAMERA.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = bChecked;
            }
          }
          break;
        #endregion ~COMMAND_COLLECTIONS_COMMUNICATION

        // Trace messages leave the toolbar unchanged.
        case HyCommandType.CMD_TRACE_MESSAGE: //message output                
            break;

        #region COMMAND_COLLECTIONS_HELP
        // A device change makes no toolbar change here.
        case HyCommandType.CMD_DEVICE_CHANGED:                //device change
            break;

        // The bool controls whether the report item is visible, not whether it is enabled, so
        // false removes it from the menu.
        case HyCommandType.CMD_BUG_REPORT_STATE:
          {
            bool bEnabled = (bool)arrArgs[0];
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuHelp.HELP_REPORT_SW_PROBLEM.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Visible = bEnabled;
            }
          }
          break;
        #endregion ~COMMAND_COLLECTIONS_HELP

        #region COMMAND_COLLECTIONS_DIALOG
        // A null argument array counts as the initial start. For example, null or {true} disables
        // the environment-settings item, and {false} enables it.
        case HyCommandType.CMD_POPUP_PRINTOPTIONS:            // popup print options
          {
            bool bInitStart = true;
            if (arrArgs == null)
            {
              bInitStart = true;
            }
            else
            {
              bInitStart = (bool)arrArgs[0];
            }

            // The item is looked up before the branch and is left alone in both branches when it
            // is not found.
            ToolStripMenuItem eacMenu = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuSet.SET_ENVIRMENT.ToString()) as ToolStripMenuItem;

            if (bInitStart)
            {
              if (eacMenu != null)
              {
                eacMenu.Enabled = false;
              }
            }
            else
            {
              if (eacMenu != null)
              {
                eacMenu.Enabled = true;
              }
            }
          }
          break;

        // A change of print options needs no toolbar update here.
        case HyCommandType.CMD_POPUP_PRINTOPTIONS_CHANGED:
          break;

        case HyCommandType.CMD_FORM_SETTING_ICONSIZE:
          {
            // arrArgs[0] is an int icon-size code: 0 is small, 1 medium, 2 large. Any other value
            // keeps the current ToolStripSize, but ResetToolStripPanel still runs.
            int iIconSize = (int)arrArgs[0];
            switch (iIconSize)
            {
              case 0:
                m_TooBarImplement.ToolStripSize = HyToolStripSize.SMALL;
                break;
              case 1:
                m_TooBarImplement.ToolStripSize = HyToolStripSize.MEDIUM;
                break;
              case 2:
                m_TooBarImplement.ToolStripSize = HyToolStripSize.LARGE;
                break;
            }
            // Rebuilds the panel with the chosen size. OnResize reads the same ToolStripSize, so
            // the control's height follows the new icon size whenever it next resizes.
            m_TooBarImplement.ResetToolStripPanel(this);
          }
          break;
        #endregion ~COMMAND_COLLECTIONS_DIALOG

        #region COMMAND_COLLECTIONS_SLICING
        case HyCommandType.CMD_MODEL_SLICE_END:
          {
            // The slice target arrives in arrArgs[2] as a string; != on strings compares their
            // values, not references.
            string sType = (string)arrArgs[2];

            // The options and the G-code of the slice just made can be viewed from the Edit menu.
            foreach (HyTextMenuEdit eViewItem in new[] { HyTextMenuEdit.EDIT_PRINT_OPTION_VIEW, HyTextMenuEdit.EDIT_GCODE_VIEWE })
            {
              ToolStripMenuItem viewMenuItem = HyToolBarManager.GetInstance().FindTextMenuItem(eViewItem.ToString()) as ToolStripMenuItem;
              if (viewMenuItem != null)
                viewMenuItem.Enabled = true;
            }

            // The view-mode items are re-enabled only for slice targets other than preview, USB
            // and none, so those three leave the items as the mode-change handler set them.
            if ((sType != HySliceManager.SLICE_WORK_TARGET_PREVIEW) && (sType != HySliceManager.SLICE_WORK_TARGET_USB) && (sType != HySliceManager.SLICE_WORK_TARGET_NONE))
            {
              ToolStripMenuItem menuItem = null;
              menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
              if (menuItem != null)
              {
                menuItem.Enabled = true;
              }
              menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
              if (menuItem != null)
              {
                menuItem.Enabled = true;
              }
              menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
              if (menuItem != null)
              {
                menuItem.Enabled = true;
              }
            }
            // The G-code path is read from the slice manager at handling time. When it names a
            // G-code file, slicing again is blocked on both the menu item and the button;
            // otherwise the slice button is enabled.
            string sPath = HySliceManager.GetInstance().GCodePath;
            if ((!string.IsNullOrEmpty(sPath)) && GalleDex.IsGCodeFile(sPath, HyDeviceName.HY_DEVICE_UNKNOWN))
            {
              ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.SLICE_OPTION_1.ToString()) as ToolStripMenuItem;
              if (menuItem != null)
              {
                menuItem.Enabled = false;
              }

              HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_2) as HyButton;
              if (button != null)
              {
                button.Enable = false;
              }
              // Each branch ends with its own break, so control never falls through to the next
              // case.
              break;
            }
            else
            {
              // slice button 상태 업데이트
              HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_2) as HyButton;
              if (button != null)
              {
                button.Enable = true;
              }
              break;
            }
          }

        case HyCommandType.CMD_SLICE_FAIL_OUT_OF_PLATFORM:
          // false is passed for an out-of-platform slicing failure; the prepare-exit case passes
          // true.
          m_TooBarImplement.updateGCodeButtonBySlicingFail(false);
          break;
        #endregion ~COMMAND_COLLECTIONS_SLICING


        #region COMMAND_COLLECTIONS_GC_EDIT
        // The firmware form and update commands make no toolbar change.
        case HyCommandType.CMD_FW_FORM_OPEN:                    // F/W update
            break;
        case HyCommandType.CMD_FW_UPDATE_REQUEST:
            break;

        case HyCommandType.CMD_FW_UPDATE_STATUS:
            break;

        // Re-enables the slice menu item, clears any stored G-code path to an empty string, and
        // calls the G-code button update with true. This undoes the lock set when a sliced G-code
        // file exists.
        case HyCommandType.CMD_PREPARE_EXIT:
          {
            // slice menu
            ToolStripMenuItem fMenuItem1 = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuPrint.SLICE_OPTION_1.ToString()) as ToolStripMenuItem;
            if (fMenuItem1 != null)
            {
              fMenuItem1.Enabled = true;
            }
            if (!string.IsNullOrEmpty(HySliceManager.GetInstance().GCodePath))
            {
              HySliceManager.GetInstance().GCodePath = "";
            }
            m_TooBarImplement.updateGCodeButtonBySlicingFail(true);
          }
          break;

        case HyCommandType.CMD_MANUAL_SUPPORT_EDITOR_UPDATE:        // Manual Support Editor state change
          {
            // While the manual-support editor is active its menu item is checked and the slice
            // option 1 button is disabled; deactivation reverses both.
            Boolean bActive = (Boolean)arrArgs[0];

            HyButton pBtn1 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_1) as HyButton;
            ToolStripMenuItem menuItem1 = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;

            // The object-sink value is computed here the same way as in the selection case.
            bool bIsObjectSink = false;
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
              bIsObjectSink = (HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).ObjectSink == 0.0f ? false : true;
            }

            if (menuItem1 != null)
            {
              menuItem1.Checked = bActive;
            }

            if (pBtn1 != null)
            {
              pBtn1.Enable = !bActive;
            }
          }
          break;

        // The layer-control button, manual support and orient-on-surface are flipped rather than
        // set from bActive1, so they stay right only if the stage-editor command arrives once per
        // change of state.
        case HyCommandType.CMD_STAGE_EDITOR_UPDATE:
          {
            Boolean bActive1 = (Boolean)arrArgs[0];

            HyButtonToggle pBtn = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButtonToggle;
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
            if (pBtn != null)
            {
              // Each stage-editor update inverts the layer-control button, and the menu item then
              // copies the new value.
              pBtn.Enable = !pBtn.Enable;
            }

            if (menuItem != null)
            {
              menuItem.Enabled = pBtn.Enable;
            }

            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;

            bool bIsObjectSink = false;
            if (GalleDex.IsFDM(HyDeviceName.HY_DEVICE_UNKNOWN))
            {
              bIsObjectSink = (HyOptionManager.GetInstance().Current.Material as HyMaterial_FFF).ObjectSink == 0.0f ? false : true;
            }

            if (menuItem != null)
            {
              // Manual support is inverted but also held off while an object sink is set. For
              // example, enabled with no sink becomes disabled, disabled with no sink becomes
              // enabled, and with a sink of 0.3 it ends disabled either way.
              menuItem.Enabled = !menuItem.Enabled && !bIsObjectSink;
            }

            HyButtonEx pBtnOrient = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButtonEx;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
            if (pBtnOrient != null)
            {
              // Orient-on-surface is inverted like the layer-control button, and its menu item
              // copies the result.
              pBtnOrient.Enable = !pBtnOrient.Enable;
            }

            if (menuItem != null)
            {
              menuItem.Enabled = pBtnOrient.Enable;
            }
          }
          break;

        case HyCommandType.CMD_MANIPULATOR_STATE_UPDATE:
          {
            // The manipulator button's toggle and the menu check are both set from the same bool,
            // so they always agree.
            bool bToggle = (bool)arrArgs[0];

            HyButtonToggle pBtn4 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButtonToggle;
            ToolStripMenuItem menuItem4 = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()) as ToolStripMenuItem;
            if (pBtn4 != null)
            {
              pBtn4.Toggle = bToggle;
            }

            if (menuItem4 != null)
            {
              menuItem4.Checked = bToggle;
            }
          }
          break;
        #endregion ~COMMAND_COLLECTIONS_GC_EDIT
       
        // Firmware version and firmware progress commands make no toolbar change.
        case HyCommandType.CMD_COMM_FIRMWARE_VERSION_UPDATE:
            break;
        case HyCommandType.CMD_COMM_FW_STARTED:
            break;
        case HyCommandType.CMD_COMM_FW_COMPLETED:
            break;
        // The G-code viewer check is set from arrArgs[0]; both branches differ only in the value
        // written.
        case HyCommandType.CMD_GCODE_VIEWER:
          if ((bool)arrArgs[0])
          {
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_GCODE_VIEWE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = true;
            }
          }
          else
          {
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_GCODE_VIEWE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = false;
            }
          }
          break;
        // The print-option viewer check follows arrArgs[0] in the same way.
        case HyCommandType.CMD_PRINT_OPTION_VIEWER:
          if ((bool)arrArgs[0])
          {
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_PRINT_OPTION_VIEW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = true;
            }
          }
          else
          {
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_PRINT_OPTION_VIEW.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Checked = false;
            }
          }
          break;
        // Opening layer control toggles its button on, checks its menu item, and disables slice
        // option 1 and slice prepare; closing reverses all four.
        case HyCommandType.CMD_VIEW_LAYER_CONTROL:
          if ((bool)arrArgs[0])
          {
            HyButtonToggle pBtn1 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButtonToggle;
            HyButton pBtn2 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_1) as HyButton;
            HyButton pBtn3 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_PREPARE) as HyButton;

            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;

            if (pBtn1 != null)
            {
              pBtn1.Toggle = true;
            }

            if (menuItem != null)
            {
              menuItem.Checked = true;
            }

            if (pBtn2 != null)
            {
              pBtn2.Enable = false;
            }

            if (pBtn3 != null)
            {
              pBtn3.Enable = false;
            }
          }
          else
          {
            HyButtonToggle pBtn1 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButtonToggle;
            HyButton pBtn2 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_OPTION_1) as HyButton;
            HyButton pBtn3 = HyToolBarManager.GetInstance().FindButton(HyButtonAction.SLICE_PREPARE) as HyButton;

            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;

            if (pBtn1 != null)
            {
              pBtn1.Toggle = false;
            }

            if (menuItem != null)
            {
              menuItem.Checked = false;
            }

            if (pBtn2 != null)
            {
              pBtn2.Enable = true;
            }

            if (pBtn3 != null)
            {
              pBtn3.Enable = true;
            }
          }
          break;

        // When the web view opens, file open, the edit items, camera controls, the view-mode group
        // and the modeling, point and edge items are all disabled. Modeling is set to false
        // directly, while point and edge copy the view-mode group button.
        case HyCommandType.CMD_MYMINIFACTORY_WEBVIEW:
          if ((bool)arrArgs[0])
          {
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.FILE_OPEN) as HyButton;
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_OPEN.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_SAVE_MODEL.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DELETE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_COPY.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_MANIPULATOR) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANIPULATOR.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_DISPLAY_SIZE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_SEPARATE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MERGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_HIDE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_HIDE_UNSELECTED.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_HIDE_ALL.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_SHOW_ALL.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.AUTO_POSITION) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_ACTION_FIT.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_MANUALSUPPORT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_LAYERCONTROL) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_LAYERCONTROL.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.EDIT_ORIENTONSURFACE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuEdit.EDIT_ORIENTONSURFACE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_ACTION_FIT) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_ACTION_FIT.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.AUTO_POSITION) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.AUTO_POSITION.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = false;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            // The seven view-direction items copy the view-mode group button's state, so one
            // button decides all of them.
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_MODE_GROUP) as HyButton;
            if (button != null)
            {
              button.Enable = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_MODELING.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = false;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_POINT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.MODE_EDGE.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
          }
          else
          {
            // Closing the web view re-enables the view-mode group, the view directions and the
            // camera controls directly. The edit items are left for UpdateToolStripState on the
            // mode manager.
            HyButton button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_MODE_GROUP) as HyButton;
            if (button != null)
            {
              button.Enable = true;
            }
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_CENTER.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_FRONT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_LEFT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_REAR.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_RIGHT.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_TOP.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.VIEW_MODE_BOTTOM.ToString()) as ToolStripMenuItem;
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_MOVE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_MOVE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = true;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ROTATE) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ROTATE.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = true;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            button = HyToolBarManager.GetInstance().FindButton(HyButtonAction.CAMERA_ZOOM) as HyButton;
            menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuView.CAMERA_ZOOM.ToString()) as ToolStripMenuItem;
            if (button != null)
            {
              button.Enable = true;
            }
            if (menuItem != null)
            {
              menuItem.Enabled = button.Enable;
            }
            // Called after the view and camera items are restored, so its update is applied on top
            // of them.
            HyModeManager.GetInstance().UpdateToolStripState();
          }
          break;

        case HyCommandType.CMD_VIEW_PRINT_HISTORY:
          {
            // The history button's toggle and the file-menu check are both set from arrArgs[0].
            bool bShow = (bool)arrArgs[0];
            HyButtonToggle pBtnHistory = HyToolBarManager.GetInstance().FindButton(HyButtonAction.VIEW_PRINT_HISTORY) as HyButtonToggle;
            ToolStripMenuItem menuItem = HyToolBarManager.GetInstance().FindTextMenuItem(HyTextMenuFile.FILE_PRINT_HISTORY.ToString()) as ToolStripMenuItem;
            if (pBtnHistory != null)
            {
              pBtnHistory.Toggle = bShow;
            }

            if (menuItem != null)
            {
              menuItem.Checked = bShow;
            }
          }
          break;
        // Any command not listed leaves every item unchanged, and the undo/redo check below still
        // runs.
        default:
            break;
      }

      //////////////////////////////////////////////////////////////////////////
      // undo/redo
      if( HyHistoryManager.GetInstance().IsHistoryCommand(eCommand) || HyHistoryManager.GetInstance().IsResetCommand(eCommand))
      {
         // Runs after every command, whatever case handled it, but only for commands the history
         // manager classes as history or reset commands. The current undo and redo counts are
         // passed so the icons can reflect whether anything can be undone or redone.
         HyToolBarManager.GetInstance().UpdateHistoryIcon(HyHistoryManager.GetInstance().UndoCount, HyHistoryManager.GetInstance().RedoCount);
      }// ~ undo/redo
    }

    /// <summary>
    /// HyToolStrip language conversion treatment
    /// </summary>
    /// <param name="eLanguage"></param>
    public void UpdateLanguage(HyLanguageType eLanguage)
    {
      // Delegates to the toolbar manager, which owns the button and menu texts.
      HyToolBarManager.GetInstance().UpdateLanguage(eLanguage);
    }

    /// <summary>
    /// state renewal
    /// </summary>
    public void RefreshStatus()
    {
      // Redraws through the toolbar manager singleton rather than the instance implementation.
      HyToolBarManager.GetInstance().RefreshContent();
    }

    /// <summary>
    /// IHyFormEditor member
    /// </summary>
    public void RegisterEditor()
    {
      // Registers under the fixed name HY_EDITOR_NAME; the constructor calls this, and it is how
      // this control starts receiving UpdateStatus commands.
      HyFormEditorManager.GetInstance().RegisterEditor(HY_EDITOR_NAME, this);
    }

    /// <summary>
    /// IHyFormEditor member
    /// </summary>
    public void UnRegisterEditor()
    {
      // Removes the registration by the same name key that RegisterEditor used.
      HyFormEditorManager.GetInstance().UnregisterEditor(HY_EDITOR_NAME);
    }

    /// <summary>
    /// IHyFormEditor member
    /// </summary>
    public void UpdateTheme(HyMiretoConstant.HyThemeType eTheme)
    {
      // Delegates theme changes to the toolbar manager.
      HyToolBarManager.GetInstance().UpdateTheme(eTheme);
    }

    /// <summary>
    /// IHyFormEditor member
    /// </summary>
    public void UpdateLayout(float fScaleFactor, int CurrentDPI)
    {
    }
    #endregion ~IHyFormEditor member
  }
}
