/*
 * Shows a pedestal's settings (a stage type list, thickness, size or offset, and X/Y/Z position)
 * and reports every edit through one PropertyValueChanged event. Each handler packs a change tag
 * and the new value into PropertyValueChangedArgs, and the type handler also rebuilds the layout.
 * Refresh rebuilds the visible controls from three flags: extended, select mode, and the current
 * stage type. In the outline type, the offset row replaces the size row in the same grid cell.
 * UpdateLanguage fills the combo box from the HyStageType enum, and the handlers cast the selected
 * index back to that enum.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UIs.UIComponents
{
    public partial class HyPedestalProperty : System.Windows.Forms.UserControl
    {
        public event EventHandler<PropertyValueChangedArgs> PropertyValueChanged;

        /// <summary>
        /// Set through SelectMode, which rebuilds the layout, or through SetSelectMode, which does
        /// not.
        /// </summary>
        private bool m_bSelectMode;
        private bool m_bIsOutlineLayout;
        private bool m_bIsExtended;

        /// <summary>
        /// Starts as rectangle, so a new control shows the size row rather than the offset row.
        /// Only cbStageType_SelectedIndexChanged changes it.
        /// </summary>
        private HyStageType m_CurrentStageType = HyStageType.HY_STAGE_TYPE_RECTANGLE;


        public bool IsExtended
        {
            get 
            {
                return this.m_bIsExtended; 
            }
            set 
            { 
                // Storing the flag before Refresh matters because Refresh reads IsExtended to
                // decide whether to show the extended panel.
                this.m_bIsExtended = value;
                this.Refresh();
            }
        }

        public bool SelectMode
        {
            get
            {
                return this.m_bSelectMode;
            }
            set
            {
                this.m_bSelectMode = value;
                this.Refresh();
            }
        }

        public bool IsOutlineLayout
        {
            get
            {
                return this.m_bIsOutlineLayout;
            }
            set
            {
                // Only stored here; the layout code shown does not read it.
                this.m_bIsOutlineLayout = value;
            }
        }

        public HyPedestalProperty()
        {
            InitializeComponent();
            // RefreshLayout fills the combo box with translated type names and then builds the
            // initial layout. This must happen after InitializeComponent has created the controls.
            this.RefreshLayout();
            this.VisibleChanged += HyPedestalProperty_VisibleChanged;
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            // The panel is designed at 144 DPI. Windows scales its tables' fixed rows and columns
            // with it; Mono scales only the sizes, which left the lower rows outside the panel.
            if (Type.GetType("Mono.Runtime") != null)
                foreach (TableLayoutPanel tbl in new[] { tblPedestal, tblPedestalExtended, tblPedestalExtended_Size, tblPedestalExtended_Position, tblPedestalExtended_Offset })
                {
                    // Example: moving from the 144 DPI design to 96 DPI gives a factor of 0.6667,
                    // so a 57-pixel absolute row becomes 38 pixels. Percent rows are left alone
                    // because they already share the remaining space.
                    foreach (RowStyle row in tbl.RowStyles) if (row.SizeType == SizeType.Absolute) row.Height *= factor.Height;
                    foreach (ColumnStyle col in tbl.ColumnStyles) if (col.SizeType == SizeType.Absolute) col.Width *= factor.Width;
                }
        }

        private void HyPedestalProperty_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // A new font is built from the font manager's family at the theme's body size
                // every time the control becomes visible. This replaces the designer fonts.
                Font adjustFont = new Font(HyFontManager.GetInstance().GetFontFamily(), (float)HyMiretoConstant.Theme.TOOL_WINDOW_BODY_FONT_SIZE, FontStyle.Regular);
                this.ApplyFontStyle(adjustFont);
            }
        }

        public void SetSelectMode(bool bSelectMode)
        {
            // Unlike the SelectMode setter, this does not rebuild the layout. The flag takes
            // effect at the next Refresh.
            this.m_bSelectMode = bSelectMode;
        }

        public void RefreshLayout()
        {
            this.UpdateLanguage();

            this.Refresh();
        }

        private void Refresh()
        {
            // Clearing removes the header table and the offset table, which the designer placed
            // directly on the control. The steps below add back only the parts the current flags
            // call for.
            this.Controls.Clear();
            this.SuspendLayout();
            // If neither flag is set, only the header with its title and check box is shown.
            if( this.IsExtended || this.m_bSelectMode)
            {
                if( (int) this.m_CurrentStageType == (int)HyStageType.HY_STAGE_TYPE_OUTLINE )
                {
                    if (this.tblPedestalExtended.Controls.Contains(this.tblPedestalExtended_Size))
                    {
                        this.tblPedestalExtended.Controls.Remove(this.tblPedestalExtended_Size);                    
                    }

                    if (!this.tblPedestalExtended.Controls.Contains(this.tblPedestalExtended_Offset))
                    {
                        // Row 3 spanning three columns is the same cell the size table uses, so
                        // the two rows swap in place.
                        this.tblPedestalExtended.Controls.Add(this.tblPedestalExtended_Offset, 1, 3);
                        this.tblPedestalExtended.SetColumnSpan(this.tblPedestalExtended_Offset, 3);
                        this.tblPedestalExtended_Offset.Dock = DockStyle.Fill;
                    }

                    this.tblPedestalExtended_Offset.Visible = true;
                    this.tblPedestalExtended_Size.Visible = false;
                    this.lblOffset_Unit.Visible = true;
                }
                else
                {
                    if (this.tblPedestalExtended.Controls.Contains(this.tblPedestalExtended_Offset))
                    {
                        this.tblPedestalExtended.Controls.Remove(this.tblPedestalExtended_Offset);
                    }
                    if (!this.tblPedestalExtended.Controls.Contains(this.tblPedestalExtended_Size))
                    {
                        this.tblPedestalExtended.Controls.Add(this.tblPedestalExtended_Size, 1, 3);
                        this.tblPedestalExtended.SetColumnSpan(this.tblPedestalExtended_Size, 3);
                        this.tblPedestalExtended_Size.Dock = DockStyle.Fill;
                    }

                    this.tblPedestalExtended_Size.Visible = true;
                    this.tblPedestalExtended_Offset.Visible = false;
                    this.lblOffset_Unit.Visible = false;
                }

                if(!this.pnlExtendedContainer.Controls.Contains( this.tblPedestalExtended ) )
                {
                    this.tblPedestalExtended.Dock = DockStyle.Fill;
                    this.pnlExtendedContainer.Controls.Add(this.tblPedestalExtended);
                }

                if (!this.Controls.Contains(this.pnlExtendedContainer))
                {
                    this.pnlExtendedContainer.Dock = DockStyle.Fill;
                    // The fill panel is added before the top-docked header. The header then takes
                    // the top strip, and the panel fills what is left.
                    this.Controls.Add(this.pnlExtendedContainer);
                }
            }
            
            // In select mode the header is left out and the panel loses its border, so only the
            // extended fields remain.
            if (!this.SelectMode)
            {
                if (!this.Controls.Contains(this.tblPedestal))
                {
                    this.tblPedestal.Dock = DockStyle.Top;
                    this.Controls.Add(this.tblPedestal);
                }
                this.pnlExtendedContainer.BorderStyle = BorderStyle.FixedSingle;
            }
            else
            {
                this.pnlExtendedContainer.BorderStyle = BorderStyle.None;
            }

            this.ResumeLayout();
        }

        public void UpdateLanguage()
        {
            this.lblPedestalProperty_Title.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Title");
            this.lblPedestalProperty_Type.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Type");
            this.lblPedestalProperty_Thickness.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Thickness");
            this.lblStagePropertySize.Text = HyLanguageManager.GetInstance().GetText("lblStagePropertySize");
            this.lblStagePropertyPosition.Text = HyLanguageManager.GetInstance().GetText("lblStagePropertyPosition");
            this.lblPedestalProperty_Offset.Text = HyLanguageManager.GetInstance().GetText("lblPedestalProperty_Offset");

            // The selection is saved because clearing the items drops it. It is restored by
            // position after the translated names are re-added in enum order.
            int index = this.cbStageType.SelectedIndex;

            this.cbStageType.SuspendLayout();
            this.cbStageType.Items.Clear();
            foreach (HyStageType value in Enum.GetValues(typeof(HyStageType)))
            {
                String text = HyLanguageManager.GetInstance().GetText(value.ToString());
                this.cbStageType.Items.Add(text);
            }
            this.cbStageType.ResumeLayout();

            // Setting the index can raise SelectedIndexChanged, which in turn sends a
            // PropertyValueChanged event and rebuilds the layout.
            this.cbStageType.SelectedIndex = index;
        }

        private void cbStageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast assumes each HyStageType member's value equals its position in the list.
            // The event is sent before the stored type and the layout change, so subscribers still
            // see the old layout.
            PropertyValueChangedArgs changedArgs = new PropertyValueChangedArgs(new object[] { ChangedProperty.Type, (HyStageType)this.cbStageType.SelectedIndex });
            if (this.PropertyValueChanged != null)
            {
                this.PropertyValueChanged(this, changedArgs);
            }

            this.m_CurrentStageType = (HyStageType)this.cbStageType.SelectedIndex;
            this.Refresh();
        }

        private void chkStagePropertyInsertState_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles Checked before it raises Click, so this sends the state after the
            // click.
            PropertyValueChangedArgs changedArgs = new PropertyValueChangedArgs(new object[] { ChangedProperty.CheckedChanged, this.chkStagePropertyInsertState.Checked });
            if (this.PropertyValueChanged != null)
            {
                this.PropertyValueChanged(this, changedArgs);
            }
        }
        
        private void NumericValueChanged(object sender, EventArgs e)
        {
            // All seven up-down boxes share this handler. The sender is passed as the third
            // element so subscribers can tell which box changed.
            PropertyValueChangedArgs changedArgs = new PropertyValueChangedArgs(new object[] { ChangedProperty.NumericValue, (sender as NumericUpDown).Value, sender});
            if (this.PropertyValueChanged != null)
            {
                this.PropertyValueChanged(this, changedArgs);
            }
        }

        /// <summary>
        /// The title and the combo box are set directly. Labels and up-downs are changed table by
        /// table, with each of the four tables named explicitly. The check box is not changed here.
        /// </summary>
        public void ApplyFontStyle(System.Drawing.Font baseFont)
        {
            this.Font = baseFont;
            this.lblPedestalProperty_Title.Font = baseFont;

            WinUtil.ChangeChildControlFont(this.tblPedestalExtended, typeof(System.Windows.Forms.Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tblPedestalExtended, typeof(HyNumericUpDown), baseFont);

            WinUtil.ChangeChildControlFont(this.tblPedestalExtended_Size, typeof(System.Windows.Forms.Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tblPedestalExtended_Size, typeof(HyNumericUpDown), baseFont);

            WinUtil.ChangeChildControlFont(this.tblPedestalExtended_Position, typeof(System.Windows.Forms.Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tblPedestalExtended_Position, typeof(HyNumericUpDown), baseFont);


            WinUtil.ChangeChildControlFont(this.tblPedestalExtended_Offset, typeof(System.Windows.Forms.Label), baseFont);
            WinUtil.ChangeChildControlFont(this.tblPedestalExtended_Offset, typeof(HyNumericUpDown), baseFont);

            this.cbStageType.Font = baseFont;
        }
    }
}
