using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Docking;
using Velvovik.WinFormsUI.Profile;
using Ralrabex.UICore;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.UIs
{
    /// <summary>
    /// The layer control panel ("frmLayerControl"). A vertical slider picks the layer shown: in
    /// layer control mode the layers of the models on the bed (one layer thickness each, from the
    /// initial layer), in the G-code view the sliced layers. Each change is sent as
    /// CMD_LAYER_CONTROL_VLAUE_CHANGED (layer, last layer, height). Up and Down (with Shift, ten
    /// layers), Page Up, Page Down, Home and End step the slider. At the chosen layer a pause, a fan
    /// speed, or a bed or extruder temperature can be set or removed (HyLayerControlManager); the
    /// list shows the layers that have one. In layer control mode the toggle "Show upper part"
    /// shows or hides the models above the chosen layer, so that with it off the models are cut there.
    /// </summary>
    public class HyFrmLayerControl : DockContent, IHyFormEditor
    {
        private const string HY_FORM_EDITOR_NAME = "frmLayerControl";
        private const int SHIFT_STEP = 10;

        private readonly TrackBar m_LayerBar;
        private readonly Label m_LayerText;
        private readonly TrackBar m_SegmentBar;
        private readonly ComboBox m_ControlType;
        private readonly NumericUpDown m_ControlValue;
        private readonly Button m_BtnSet;
        private readonly Button m_BtnRemove;
        private readonly CheckBox m_BtnUpperPart;
        private readonly ListBox m_ControlList;
        private bool m_bGCodeMode;
        private Hy3DSliceVisual m_SliceVisual;
        private bool m_bUpdating;

        public HyFrmLayerControl()
        {
            Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControlTitle");
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            ClientSize = new Size(220, 480);

            m_LayerBar = new TrackBar();
            m_LayerBar.Orientation = Orientation.Vertical;
            m_LayerBar.TickStyle = TickStyle.None;
            m_LayerBar.Dock = DockStyle.Left;
            m_LayerBar.Minimum = 0;
            m_LayerBar.Maximum = 0;
            m_LayerBar.ValueChanged += (s, e) => { if (!m_bUpdating) SetLayer(m_LayerBar.Value, true); };

            TableLayoutPanel right = new TableLayoutPanel();
            right.Dock = DockStyle.Fill;
            right.ColumnCount = 2;
            right.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            right.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));

            m_LayerText = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 6) };
            m_SegmentBar = new TrackBar { TickStyle = TickStyle.None, Dock = DockStyle.Fill, Enabled = false };
            m_ControlType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill };
            m_ControlType.Items.AddRange(new object[]
            {
                HyLanguageManager.GetInstance().GetText("m_CBProperty_Pause"),
                HyLanguageManager.GetInstance().GetText("m_CBProperty_FanSpeed"),
                HyLanguageManager.GetInstance().GetText("m_CBProperty_BedTemp"),
                HyLanguageManager.GetInstance().GetText("m_CBProperty_ExtTemp") + " 1",
                HyLanguageManager.GetInstance().GetText("m_CBProperty_ExtTemp") + " 2"
            });
            m_ControlType.SelectedIndex = 0;
            m_ControlType.SelectedIndexChanged += (s, e) => UpdateValueRange();
            m_ControlValue = new NumericUpDown { Dock = DockStyle.Fill };
            m_BtnSet = new Button { Text = "+", Dock = DockStyle.Fill };
            m_BtnRemove = new Button { Text = "-", Dock = DockStyle.Fill };
            m_BtnSet.Click += (s, e) => SetControlAtCurrentLayer();
            m_BtnRemove.Click += (s, e) => RemoveControlAtCurrentLayer();
            m_BtnUpperPart = new CheckBox { Appearance = Appearance.Button, TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill,
                Text = HyLanguageManager.GetInstance().GetText("LayerControl_VisibleClippingUpperPartButton"), Checked = Hy3DPrintModel.VisibleClippingUpperPart };
            m_BtnUpperPart.CheckedChanged += (s, e) => SetVisibleUpperPart(m_BtnUpperPart.Checked);
            m_ControlList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
            m_ControlList.SelectedIndexChanged += (s, e) =>
            {
                HyLayerControlData data = m_ControlList.SelectedItem is ControlItem ? ((ControlItem)m_ControlList.SelectedItem).Data : null;
                if (data != null) SetLayer(data.LayerIndex, true);
            };

            right.Controls.Add(m_LayerText, 0, 0);
            right.SetColumnSpan(m_LayerText, 2);
            right.Controls.Add(m_SegmentBar, 0, 1);
            right.SetColumnSpan(m_SegmentBar, 2);
            right.Controls.Add(m_ControlType, 0, 2);
            right.SetColumnSpan(m_ControlType, 2);
            right.Controls.Add(m_ControlValue, 0, 3);
            right.SetColumnSpan(m_ControlValue, 2);
            right.Controls.Add(m_BtnSet, 0, 4);
            right.Controls.Add(m_BtnRemove, 1, 4);
            right.Controls.Add(m_BtnUpperPart, 0, 5);
            right.SetColumnSpan(m_BtnUpperPart, 2);
            right.Controls.Add(m_ControlList, 0, 6);
            right.SetColumnSpan(m_ControlList, 2);
            right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            right.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            right.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));

            // a click on the panel gives the slider the keyboard (Mono's Windows Forms does not focus the control clicked)
            right.MouseDown += (s, e) => m_LayerBar.Focus();
            m_LayerText.MouseDown += (s, e) => m_LayerBar.Focus();
            Controls.Add(right);
            Controls.Add(m_LayerBar);
            UpdateValueRange();
            UpdateLayerText();
            RefreshControlList();

            // Registered at once: the slice view looks the panel up by name for its keys.
            RegisterEditor();
            FormClosed += (s, e) => UnRegisterEditor();
            // As the program's other panels do, the X is the toolbar's toggle off: the form is kept
            // and layer control ends (the view leaves layer-control mode).
            FormClosing += (s, e) =>
            {
                e.Cancel = true;
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_VIEW_LAYER_CONTROL, false);
            };
            UpdateTheme(HyMiretoConstant.Property.ThemeType);
        }

        /// <summary>The last layer the slider reaches.</summary>
        public int MaxLayer
        {
            get { return m_LayerBar.Maximum; }
            set
            {
                m_bUpdating = true;
                try
                {
                    int max = Math.Max(m_LayerBar.Minimum, value);
                    if (m_LayerBar.Value > max) m_LayerBar.Value = max;
                    m_LayerBar.Maximum = max;
                }
                finally
                {
                    m_bUpdating = false;
                }
                UpdateLayerText();
            }
        }

        public int MinLayer
        {
            get { return m_LayerBar.Minimum; }
        }

        public int CurrentLayer
        {
            get { return m_LayerBar.Value; }
        }

        /// <summary>Moves the slider to the layer (kept within range); with bNotify the views follow.</summary>
        public void SetLayer(int nLayer, bool bNotify)
        {
            int layer = Math.Max(m_LayerBar.Minimum, Math.Min(m_LayerBar.Maximum, nLayer));
            m_bUpdating = true;
            try
            {
                m_LayerBar.Value = layer;
            }
            finally
            {
                m_bUpdating = false;
            }
            UpdateLayerText();
            if (bNotify)
            {
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_LAYER_CONTROL_VLAUE_CHANGED, layer, m_LayerBar.Maximum, HeightOf(layer));
            }
        }

        /// <summary>The layer keys: Up/Down one layer (Shift: ten), Page Up/Down ten, Home/End the ends. True when handled.</summary>
        public bool ExecuteKeyCode(Keys modifiers, Keys keyCode)
        {
            Keys key = keyCode & Keys.KeyCode;
            int step = (modifiers & Keys.Shift) == Keys.Shift ? SHIFT_STEP : 1;
            int layer = m_LayerBar.Value;
            switch (key)
            {
                case Keys.Up: layer += step; break;
                case Keys.Down: layer -= step; break;
                case Keys.PageUp: layer += SHIFT_STEP; break;
                case Keys.PageDown: layer -= SHIFT_STEP; break;
                case Keys.Home: layer = m_LayerBar.Minimum; break;
                case Keys.End: layer = m_LayerBar.Maximum; break;
                default: return false;
            }
            if (layer != m_LayerBar.Value)
            {
                SetLayer(layer, true);
            }
            return true;
        }

        /// <summary>Height of the layer's top: by the layer thickness in layer control mode, in the G-code view the layer's own Z (the first layer's is the G-code's first layer).</summary>
        private float HeightOf(int nLayer)
        {
            if (m_bGCodeMode && m_SliceVisual != null && m_SliceVisual.ParsedSliceInfo != null)
            {
                Hy3DSliceLayer oLayer = nLayer > 0 ? m_SliceVisual.GetLayer(nLayer) : null;
                return oLayer != null ? oLayer.LayerZ : m_SliceVisual.ParsedSliceInfo.InitialLayerThickness;
            }
            return HyLayerControlManager.LayerToHeight(nLayer);
        }

        private void UpdateLayerText()
        {
            m_LayerText.Text = string.Format("{0} / {1}   {2:0.00} mm", m_LayerBar.Value, m_LayerBar.Maximum, HeightOf(m_LayerBar.Value));
        }

        /// <summary>Shows or hides the models' part above the chosen layer (Hy3DPrintModel.VisibleClippingUpperPart).</summary>
        private void SetVisibleUpperPart(bool bVisible)
        {
            Hy3DPrintModel.VisibleClippingUpperPart = bVisible;
            Hy3DControl oControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
            if (oControl != null) oControl.Invalidate();
        }

        private HyLayerControlType SelectedType
        {
            get { return (HyLayerControlType)Math.Max(0, m_ControlType.SelectedIndex); }
        }

        /// <summary>A pause takes no value, a fan speed 0 to 100 %, a temperature 0 to 300 °C.</summary>
        private void UpdateValueRange()
        {
            switch (SelectedType)
            {
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE:
                    m_ControlValue.Minimum = 0; m_ControlValue.Maximum = 0; m_ControlValue.Enabled = false;
                    break;
                case HyLayerControlType.HY_LAYER_CONTROL_TYPE_FAN_SPEED:
                    m_ControlValue.Minimum = 0; m_ControlValue.Maximum = 100; m_ControlValue.Enabled = true;
                    break;
                default:
                    m_ControlValue.Minimum = 0; m_ControlValue.Maximum = 300; m_ControlValue.Enabled = true;
                    break;
            }
        }

        private void SetControlAtCurrentLayer()
        {
            HyLayerControlManager.GetInstance().SetData(m_LayerBar.Value, SelectedType, (float)m_ControlValue.Value);
            RefreshControlList();
            SetSlicedGCodeDirty();
        }

        private void RemoveControlAtCurrentLayer()
        {
            HyLayerControlManager.GetInstance().RemoveData(m_LayerBar.Value);
            RefreshControlList();
            SetSlicedGCodeDirty();
        }

        /// <summary>The slicing engine puts the layer controls into the G-code: the models' G-code is sliced again.</summary>
        private void SetSlicedGCodeDirty()
        {
            if (HyModeManager.GetInstance().GCodeSource != HyGCodeSourceType.GCODE_SOURCE_FILE)
                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_GCODE_SETDIRTY);
        }

        private class ControlItem
        {
            public HyLayerControlData Data;
            public string Text;
            public override string ToString() { return Text; }
        }

        private void RefreshControlList()
        {
            m_ControlList.BeginUpdate();
            m_ControlList.Items.Clear();
            List<HyLayerControlData> all = HyLayerControlManager.GetInstance().GetAllLayerControl();
            all.Sort((a, b) => a.LayerIndex != b.LayerIndex ? a.LayerIndex.CompareTo(b.LayerIndex) : a.Type.CompareTo(b.Type));
            foreach (HyLayerControlData data in all)
            {
                string name = (int)data.Type < m_ControlType.Items.Count ? m_ControlType.Items[(int)data.Type].ToString() : data.Type.ToString();
                string text = data.Type == HyLayerControlType.HY_LAYER_CONTROL_TYPE_PAUSE
                    ? string.Format("{0}: {1}", data.LayerIndex, name)
                    : string.Format("{0}: {1} {2:0}", data.LayerIndex, name, data.Value);
                m_ControlList.Items.Add(new ControlItem { Data = data, Text = text });
            }
            m_ControlList.EndUpdate();
        }

        /// <summary>Layer control mode: the layers reach the top of the highest model on the bed; over an opened G-code file, the file's layers.</summary>
        private void PrepareLayerControl(Hy3DControl oControl)
        {
            // the toggle follows the view: layer control mode starts with the upper part shown
            m_BtnUpperPart.Checked = Hy3DPrintModel.VisibleClippingUpperPart;
            if (oControl != null && oControl.Get3DView().GetSliceModel().SourceIsFile)
            {
                PrepareGCodeMode(oControl.Get3DView().GetSliceModel());
                return;
            }
            m_bGCodeMode = false;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControlTitle");
            double top = 0;
            if (oControl != null)
            {
                foreach (Hy3DPrintModel oModel in oControl.Get3DView().GetPrintModels(true))
                {
                    if (oModel.BBox != null && !oModel.BBox.IsEmpty) top = Math.Max(top, oModel.BBox.zMax);
                }
            }
            m_LayerBar.Minimum = 1;
            MaxLayer = top > 0 ? Math.Max(1, HyLayerControlManager.HeightToLayer((float)top)) : 1;
            SetLayer(MaxLayer, true);
        }

        /// <summary>G-code view: the slider runs over the sliced layers.</summary>
        private void PrepareGCodeMode(Hy3DSliceVisual oVisual)
        {
            m_bGCodeMode = true;
            m_SliceVisual = oVisual;
            Text = HyLanguageManager.GetInstance().GetText("HyFrmLayerControl_GcodeModeTitle");
            m_LayerBar.Minimum = 0;
            MaxLayer = oVisual != null ? Math.Max(0, oVisual.MaxLayer) : 0;
            SetLayer(oVisual != null && oVisual.ShowMaxLayer > 0 ? oVisual.ShowMaxLayer : MaxLayer, false);
        }

        #region IHyFormEditor
        public void UpdateStatus(object sender, HyCommandType eCommand, object[] arrArgs)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => UpdateStatus(sender, eCommand, arrArgs)));
                return;
            }
            switch (eCommand)
            {
                case HyCommandType.CMD_LAYER_CONTROL_PREPARE:
                    PrepareLayerControl(arrArgs != null && arrArgs.Length > 0 ? arrArgs[0] as Hy3DControl : null);
                    break;

                case HyCommandType.CMD_VIEW_SLICING:
                    {
                        Hy3DControl oControl = HyModeManager.GetInstance().GetContext() as Hy3DControl;
                        PrepareGCodeMode(oControl != null ? oControl.Get3DView().GetSliceModel() : null);
                    }
                    break;

                case HyCommandType.CMD_MODEL_SLICE_END:
                    // a slice or an opened G-code file is parsed: its layers
                    if (arrArgs != null && arrArgs.Length > 0 && arrArgs[0] is Hy3DSliceVisual)
                        PrepareGCodeMode((Hy3DSliceVisual)arrArgs[0]);
                    break;

                case HyCommandType.CMD_UPDATE_LAYER_CONTROL:
                    if (arrArgs != null && arrArgs.Length > 0 && arrArgs[0] is int)
                    {
                        int layer = (int)arrArgs[0];
                        if (layer > MaxLayer) MaxLayer = layer;
                        SetLayer(layer, false);
                    }
                    break;

                case HyCommandType.CMD_UPDATE_LAYER_CONTROL_TRACKBAR:
                    // total segments, current segment, and a flag (-2: a new total only).
                    if (arrArgs != null && arrArgs.Length > 1)
                    {
                        int total = Convert.ToInt32(arrArgs[0]);
                        int current = Convert.ToInt32(arrArgs[1]);
                        m_SegmentBar.Maximum = Math.Max(0, total);
                        m_SegmentBar.Value = Math.Max(0, Math.Min(m_SegmentBar.Maximum, current));
                        m_SegmentBar.Enabled = total > 0;
                    }
                    break;

                case HyCommandType.CMD_LAYER_DATA_ADDED:
                case HyCommandType.CMD_LAYER_DATA_REMOVED:
                    RefreshControlList();
                    break;
            }
        }

        public void UpdateLanguage(HyLanguageType eLanguage)
        {
            Text = HyLanguageManager.GetInstance().GetText(m_bGCodeMode ? "HyFrmLayerControl_GcodeModeTitle" : "HyFrmLayerControlTitle");
            m_BtnUpperPart.Text = HyLanguageManager.GetInstance().GetText("LayerControl_VisibleClippingUpperPartButton");
        }

        public void RefreshStatus()
        {
            RefreshControlList();
            UpdateLayerText();
        }

        public void RegisterEditor()
        {
            HyFormEditorManager.GetInstance().RegisterEditor(HY_FORM_EDITOR_NAME, this);
        }

        public void UnRegisterEditor()
        {
            HyFormEditorManager.GetInstance().UnregisterEditor(HY_FORM_EDITOR_NAME);
        }

        public void UpdateTheme(HyMiretoConstant.HyThemeType rTheme)
        {
            BackColor = HyMiretoConstant.Theme.TOOL_WINDOW_BACK_COLOR;
            ForeColor = HyMiretoConstant.Theme.TOOL_BAR_FONT_NORMAL_COLOR;
        }

        public void UpdateLayout(float fScaleFactor, int CurrentDPI)
        {
        }
        #endregion

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (ExecuteKeyCode(keyData & Keys.Modifiers, keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
