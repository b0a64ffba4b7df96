using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Base of the panels of the model list window: a title bar (Title) over a content control
    /// that a click on the title folds and unfolds. ControlState is true while the content shows.
    /// </summary>
    public class HyBaseProperty : UserControl
    {
        [Flags]
        public enum HyPreviewPropertyViewOption
        {
            None = 0,
            ImagePreview = 1,
            ModelInformation = 2,
            GCodeInformation = 4,
            GCodeInformation_Dlp = 8,
            Pedestal = 16,
            PedestalExtended = 32,
            PedestalSelected = 64,
            RaftSelected = 128
        }

        [Flags]
        public enum HyTransformPropertyViewOption
        {
            None = 0,
            ShowCommon = 1,
            LandButton = 2
        }

        public const int TITLE_HEIGHT = 26;

        protected HyFrmModelList m_FrmModelList;
        protected HyTransformPropertyViewOption m_TransformPropertyViewMode = HyTransformPropertyViewOption.None;
        private readonly Label m_TitleBar;
        private bool m_bControlState = true;

        public HyBaseProperty()
        {
            m_TitleBar = new Label();
            m_TitleBar.Dock = DockStyle.Top;
            m_TitleBar.Height = TITLE_HEIGHT;
            m_TitleBar.TextAlign = ContentAlignment.MiddleLeft;
            m_TitleBar.Padding = new Padding(6, 0, 0, 0);
            m_TitleBar.Cursor = Cursors.Hand;
            m_TitleBar.Click += (s, e) => OnTitleClicked();
            Controls.Add(m_TitleBar);
        }

        public string Title
        {
            get { return m_TitleBar.Text; }
            set { m_TitleBar.Text = value; }
        }

        /// <summary>True while the content is unfolded.</summary>
        public bool ControlState
        {
            get { return m_bControlState; }
        }

        public bool SliceInformationExpended { get; set; }
        public bool SupportExpended { get; set; }
        public bool PreviewPropertyResizeNeeded { get; set; }
        public int PreviewPropertyResizeValue { get; set; }

        /// <summary>Shows the value in the up-down, rounded to its decimals and kept within its range.</summary>
        protected void UpdateNumbericComponent(NumericUpDown oComponent, double dValue)
        {
            // clamped before the cast: a value beyond decimal's range (a huge model) would throw
            dValue = Math.Max((double)oComponent.Minimum, Math.Min((double)oComponent.Maximum, dValue));
            decimal value = Math.Round((decimal)dValue, oComponent.DecimalPlaces);
            if (value < oComponent.Minimum) value = oComponent.Minimum;
            if (value > oComponent.Maximum) value = oComponent.Maximum;
            oComponent.Value = value;
        }

        public void SetModelListView(HyFrmModelList oModelList)
        {
            m_FrmModelList = oModelList;
        }

        private void OnTitleClicked()
        {
            IHyPropertyClick();
        }

        private void IHyPropertyClick()
        {
            Ralrabex.UICore.IHyProperty property = this as Ralrabex.UICore.IHyProperty;
            if (property != null)
            {
                property.OnExtendableClicked();
            }
        }

        /// <summary>Shows or hides the content and sizes the panel to the title, or to title and content.</summary>
        public void SetPropertyState(Control content, bool bState)
        {
            m_bControlState = bState;
            if (content != null)
            {
                content.Visible = bState;
            }
            Height = TITLE_HEIGHT + (bState && content != null ? content.Height : 0) + (BorderStyle == BorderStyle.None ? 0 : 2);
        }

        /// <summary>Adds the panel to the container's controls when shown and takes it out when hidden.</summary>
        public void SetPropertyVisible(Control container, bool bVisible)
        {
            if (container == null)
            {
                Visible = bVisible;
                return;
            }
            if (bVisible)
            {
                if (!container.Controls.Contains(this))
                {
                    container.Controls.Add(this);
                }
                Visible = true;
            }
            else
            {
                Visible = false;
                if (container.Controls.Contains(this))
                {
                    container.Controls.Remove(this);
                }
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            m_TitleBar.ForeColor = ForeColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            m_TitleBar.Font = new Font(Font, FontStyle.Bold);
        }
    }
}
