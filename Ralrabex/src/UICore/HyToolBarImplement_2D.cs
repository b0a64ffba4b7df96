/*
 * Draws the toolbar content into one panel-sized bitmap and copies that bitmap onto the
 * HyToolStrip panel. SetToolStripPanel must come first and DoToolBarSizeChange must build the
 * bitmap; until both have run, RefreshContent does nothing. Most update methods change the
 * content's groups or buttons and then call RefreshContent, which renders the whole tree again and
 * moves itself onto the panel's thread when needed. Mouse touches go to the content through
 * DoTouchEventSync. A dropdown button's list opens in a popup with its own content and its own
 * touch handling, and m_DropDown is non-null exactly while that popup is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.UIs.UIComponents;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    /// <summary>
    /// The toolbar that HyToolStrip shows: the text menu on top and the hand-drawn button content
    /// under it. It draws the content onto the panel, hands mouse touches to the content's buttons,
    /// and opens a dropdown button's list in a popup under the button.
    /// </summary>
    public class HyToolBarImplement_2D : IToolBarInterface
    {
        /// <summary>
        /// Null until SetToolStripPanel runs; the public methods check for this before using them.
        /// </summary>
        private HyToolStrip m_Panel;
        private HyToolBarContent m_Content;
        private HyTextMenuContent m_TextMenu;
        private HyStatusStrip m_StatusStrip;
        /// <summary>
        /// Covers the whole panel, text menu height included, and is rebuilt on every size change.
        /// </summary>
        private Bitmap m_ContentBitmap;

        /// <summary>
        /// Non-null only while a dropdown is open; both the Closed handler and StopDropDrownEvent
        /// set it back to null.
        /// </summary>
        private ToolStripDropDown m_DropDown;
        private PictureBox m_DropDownPicture;
        private HyDropDownContent m_DropDownContent;

        public HyToolBarImplement_2D()
        {
            // Read once here; ResetToolStripPanel uses whatever ToolStripSize holds at the time it
            // is called.
            ToolStripSize = GetSizeFromOption();
        }

        public HyToolStripSize ToolStripSize { get; set; }

        /// <summary>The icon size kept in the general options: 0 small, 1 medium, 2 large.</summary>
        private static HyToolStripSize GetSizeFromOption()
        {
            // This is the System.ComponentModel design-time check, not HyLicenseManager. In the
            // forms designer the general options are not read and MEDIUM is used.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return HyToolStripSize.MEDIUM;

            // Any value other than 0 or 2, including 1, gives MEDIUM.
            switch (HyGeneralOptionManager.GetInstance().GeneralOption.SoftwareOption.IconSize)
            {
                case 0:
                    return HyToolStripSize.SMALL;
                case 2:
                    return HyToolStripSize.LARGE;
                default:
                    return HyToolStripSize.MEDIUM;
            }
        }

        internal void SetToolStripPanel(HyToolStrip oPanel, HyToolBarContent oContent, HyTextMenuContent oTextMenu, HyStatusStrip oStatusStrip)
        {
            // Only stores the references; nothing is drawn until DoToolBarSizeChange creates the
            // bitmap.
            m_Panel = oPanel;
            m_Content = oContent;
            m_TextMenu = oTextMenu;
            m_StatusStrip = oStatusStrip;
        }

        /// <summary>Lays the buttons out again for the current ToolStripSize and resizes the panel to it.</summary>
        internal void ResetToolStripPanel(HyToolStrip oPanel)
        {
            // An open popup is closed first, because its position belongs to the old layout.
            StopDropDrownEvent();
            // Icons are resized before positions are recomputed, since layout reads button widths;
            // the panel height then becomes the text menu height plus the toolbar height.
            m_Content.UpdateIconsForResize(ToolStripSize);
            m_Content.UpdatePosition();
            oPanel.Height = HyMiretoConstant.Theme.TEXT_MENU_HEIGHT + GetToolBarHeight();
            DoToolBarSizeChange(oPanel.Width, oPanel.Height);
        }

        private int GetToolBarHeight()
        {
            switch (ToolStripSize)
            {
                case HyToolStripSize.SMALL:
                    return HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_SMALL;
                case HyToolStripSize.LARGE:
                    return HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_LARGE;
                default:
                    return HyMiretoConstant.Theme.TOOL_BAR_HEIGHT_MEDIUM;
            }
        }

        internal void DoToolBarSizeChange(int nWidth, int nHeight)
        {
            // Zero or negative sizes are ignored, and a Bitmap with a zero dimension cannot be
            // created.
            if (m_Content == null || nWidth <= 0 || nHeight <= 0)
                return;

            // The content gets the panel height minus the text menu, at least 1: a panel 80 high
            // under a menu 24 high leaves 56, and a panel 20 high leaves 1.
            m_Content.SetSize(nWidth, Math.Max(1, nHeight - HyMiretoConstant.Theme.TEXT_MENU_HEIGHT));
            // The old bitmap is disposed before it is replaced, so its GDI memory is freed.
            if (m_ContentBitmap != null)
                m_ContentBitmap.Dispose();
            m_ContentBitmap = new Bitmap(nWidth, nHeight);
            RefreshContent();
        }

        /// <summary>Sets a button's icon (a blank placeholder) and its caption in the current language.</summary>
        internal void UpdateIcon(HyButton oButton)
        {
            if (oButton == null)
                return;

            // A button without a size takes the integer value of ToolStripSize as both width and
            // height.
            Size oSize = oButton.Size.IsEmpty ? new Size((int)ToolStripSize, (int)ToolStripSize) : oButton.Size;
            oButton.ImageNormal = new Bitmap(oSize.Width, oSize.Height);
            oButton.ImageDisable = null;
            // The caption key is the action's enum name; HyLanguageManager returns that name
            // itself when no text exists for it.
            if (oButton is HyButtonEx)
            {
                (oButton as HyButtonEx).Text = HyLanguageManager.GetInstance().GetText(oButton.ButtonAction.ToString());
            }
        }

        public void UpdateIcon(HyButtonAction eButtonAction)
        {
            if (m_Content != null)
            {
                // FindButton may return null, and UpdateIcon(HyButton) returns early in that case.
                UpdateIcon(m_Content.FindButton(eButtonAction));
                RefreshContent();
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            // The language goes to both the button content and the text menu before the redraw.
            if (m_Content != null)
                m_Content.UpdateLanguage(eLanguage);
            if (m_TextMenu != null)
                m_TextMenu.UpdateLanguage(eLanguage);
            RefreshContent();
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType eTheme)
        {
            // Only redraws; the theme argument is not read here. UpdateCameraIcon and
            // UpdateHistoryIcon also only redraw.
            RefreshContent();
        }

        public HyObject FindButton(HyButtonAction eButtonAction)
        {
            return m_Content == null ? null : m_Content.FindButton(eButtonAction);
        }

        public HyObject FindGroup(HyToolStripGroup eGroupType)
        {
            return m_Content == null ? null : m_Content.FindGroup(eGroupType);
        }

        public Component FindTextMenuItem(string strControlEnumType)
        {
            return m_TextMenu == null ? null : m_TextMenu.FindTextMenuItem(strControlEnumType);
        }

        public void UpdateTextMenuCheckStatus(string strControlEnumType)
        {
            // A name that is unknown, or that finds a component other than a menu item, changes
            // nothing.
            ToolStripMenuItem oItem = FindTextMenuItem(strControlEnumType) as ToolStripMenuItem;
            if (oItem != null)
                m_TextMenu.SetCheckedStatus(oItem);
        }

        public void UpdateCameraIcon()
        {
            RefreshContent();
        }

        public void UpdateHistoryIcon(int nUndoCount, int nRedoCount)
        {
            RefreshContent();
        }

        /// <summary>
        /// The slice views show the slice group and printing shows the print monitoring group in
        /// the place of the model view group.
        /// </summary>
        public void UpdateIconByDrawMode(Hy3DDrawMode DrawMode)
        {
            if (m_Content == null)
                return;

            // Three draw modes count as slice views. Exactly one of the three groups ends up
            // visible, and every other mode shows the model view group.
            bool bSlice = DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE || DrawMode == Hy3DDrawMode.DRAW_MODE_SLICE_MODEL_OVERLAY || DrawMode == Hy3DDrawMode.DRAW_MODE_LAYER_CONTROL;
            bool bPrint = DrawMode == Hy3DDrawMode.DRAW_MODE_PRINT;
            SetGroupVisible(HyToolStripGroup.GROUP_MODEL_VIEW, !bSlice && !bPrint);
            SetGroupVisible(HyToolStripGroup.GROUP_SLICE_VIEW, bSlice);
            SetGroupVisible(HyToolStripGroup.GROUP_PRINT_MONITORING, bPrint);
            // Positions are recomputed after the visibility changes, then the content is redrawn.
            UpdateContent();
        }

        private void SetGroupVisible(HyToolStripGroup eGroup, bool bVisible)
        {
            HyNodeGroup oGroup = m_Content.FindGroup(eGroup);
            // A group that the content lacks is skipped.
            if (oGroup != null)
                oGroup.Visible = bVisible;
        }

        public void UpdateContent()
        {
            if (m_Content != null)
                m_Content.UpdatePosition();
            RefreshContent();
        }

        /// <summary>Draws the content into the panel-sized bitmap and the bitmap onto the panel.</summary>
        public void RefreshContent()
        {
            // Nothing is drawn before the panel, the content, the bitmap and the panel's window
            // handle exist; InvokeRequired and BeginInvoke need that handle.
            if (m_Panel == null || m_Content == null || m_ContentBitmap == null || !m_Panel.IsHandleCreated)
                return;

            // Buttons change from the command manager's thread too; the panel is drawn on its own.
            if (m_Panel.InvokeRequired)
            {
                // Queues the same call on the panel's thread and returns at once; the queued call
                // goes through the checks again.
                m_Panel.BeginInvoke(new Action(RefreshContent));
                return;
            }

            // The whole tree is rendered each time and then copied straight onto the panel
            // surface.
            m_Content.RenderNode(m_ContentBitmap);
            using (Graphics oGraphic = m_Panel.CreateGraphics())
            {
                oGraphic.DrawImageUnscaled(m_ContentBitmap, 0, 0);
            }
        }

        public bool DoTouchEventSync(HyTouchState eState, int nPosX, int nPosY)
        {
            if (m_Content == null)
                return false;

            // The content returns the node that handled the touch, or null. The toolbar is redrawn
            // either way, so hover and press states show.
            HyNode oNode = m_Content.OnTouchEventSync(eState, nPosX, nPosY);
            RefreshContent();
            return oNode != null;
        }

        public void DoPrepertyChanged(object sender, string name, Type oType, object oValue, bool bDirty)
        {
            // Only changes reported as dirty cause a redraw.
            if (bDirty)
                RefreshContent();
        }

        public void UpdateTextMenu(HyMenuMode eMenuMode)
        {
            if (m_TextMenu != null)
                m_TextMenu.Enable_TextMenu(eMenuMode);
        }

        public void UpdateRecentFiles(string strAddedFile)
        {
            if (m_TextMenu != null)
                m_TextMenu.AddRecentFile(strAddedFile);
        }

        internal void updateGCodeButtonBySlicingFail(bool enable = false)
        {
            // With the default argument the content is passed false.
            if (m_Content != null)
                m_Content.updateGCodeButtonBySlicingFail(enable);
            RefreshContent();
        }

        #region Dropdown

        internal bool IsDropDownEventProcess()
        {
            return m_DropDown != null;
        }

        /// <summary>Opens the list of the toolbar's dropdown button under the button.</summary>
        internal void StartDropDownEvent()
        {
            HyDropDownButton oOwner = null;
            // Only the first HyDropDownButton in GetAllIcons order gets the popup.
            foreach (HyNode oNode in m_Content.GetAllIcons())
            {
                if (oNode is HyDropDownButton)
                {
                    oOwner = (HyDropDownButton)oNode;
                    break;
                }
            }
            if (oOwner == null || m_Panel == null)
                return;

            m_DropDownContent = oOwner.GetDropDownContent();
            // Refreshed before its size and bitmap are read, so the popup matches the current
            // list.
            m_DropDownContent.Refresh();

            m_DropDownPicture = new PictureBox();
            m_DropDownPicture.Size = m_DropDownContent.Size;
            m_DropDownPicture.Image = m_DropDownContent.GetDropDownBitmap();
            // The mouse handlers pass picture-box coordinates directly to the dropdown content.
            m_DropDownPicture.MouseMove += (s, e) => OnDropDownTouch(HyTouchState.MOVE, e.X, e.Y);
            m_DropDownPicture.MouseDown += (s, e) => OnDropDownTouch(HyTouchState.DOWN, e.X, e.Y);
            m_DropDownPicture.MouseUp += (s, e) => OnDropDownTouch(HyTouchState.UP, e.X, e.Y);

            m_DropDown = new ToolStripDropDown();
            m_DropDown.Padding = Padding.Empty;
            // Zero margins and padding and a fixed size make the popup exactly the size of the
            // dropdown content.
            m_DropDown.Items.Add(new ToolStripControlHost(m_DropDownPicture) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = m_DropDownContent.Size });
            // Runs however the popup closes, whether by clicking away or by code, so
            // IsDropDownEventProcess becomes false.
            m_DropDown.Closed += (s, e) => { m_DropDown = null; };
            // Opens below the owner button's pick rectangle, aligned with its left edge, in panel
            // coordinates.
            m_DropDown.Show(m_Panel, new Point(oOwner.Location.X, oOwner.VisibleRectangle.Bottom));
        }

        private void OnDropDownTouch(HyTouchState eState, int x, int y)
        {
            HyNode oNode = m_DropDownContent.OnTouchEventSync(eState, x, y);
            m_DropDownPicture.Invalidate();
            // Releasing the mouse on an item closes the popup and redraws the toolbar.
            if (eState == HyTouchState.UP && oNode != null)
            {
                StopDropDrownEvent();
                RefreshContent();
            }
        }

        internal void StopDropDrownEvent()
        {
            if (m_DropDown != null)
            {
                // The field is cleared before Close, because Close raises Closed, whose handler
                // also clears it. The local copy is what gets closed and disposed.
                ToolStripDropDown oDropDown = m_DropDown;
                m_DropDown = null;
                oDropDown.Close();
                oDropDown.Dispose();
            }
        }

        #endregion
    }
}
