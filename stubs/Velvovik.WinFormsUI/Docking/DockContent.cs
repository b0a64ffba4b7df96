// Stand-in for the maker's WinForms library: a Form that docks into a DockPanel, floats, hides and shows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Velvovik.WinFormsUI.Docking
{
    /// <summary>
    /// A Form that is shown in a DockPanel at a DockState: docked, it is a child of one of the panel's
    /// panes; floating, it is a tool window of its own. DockAreas tells which states it accepts.
    /// </summary>
    public class DockContent : Form
    {
        private const DockAreas ALL_AREAS = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight
            | DockAreas.DockTop | DockAreas.DockBottom | DockAreas.Document;

        private DockAreas m_DockAreas = ALL_AREAS;
        private DockState m_DockState = DockState.Unknown;
        private DockPanel m_DockPanel;
        private string m_TabText;
        private bool m_CloseButton = true;
        private bool m_CloseButtonVisible = true;
        private Size m_FloatSize = Size.Empty;
        private bool m_Loaded;

        /// <summary>The pane that holds this content in its panel, docked or floating.</summary>
        internal DockPane Pane { get; set; }

        public DockContent()
        {
            Disposed += (s, e) => { if (m_DockPanel != null) m_DockPanel.Detach(this); };
        }

        /// <summary>The states this content may be shown in.</summary>
        public DockAreas DockAreas
        {
            get { return m_DockAreas; }
            set { m_DockAreas = value; }
        }

        /// <summary>The panel this content was shown in, or null.</summary>
        public DockPanel DockPanel
        {
            get { return m_DockPanel; }
        }

        /// <summary>Where the content is; Hidden once it is hidden. Setting it moves the content within its panel.</summary>
        public DockState DockState
        {
            get { return m_DockPanel != null && IsHidden ? DockState.Hidden : m_DockState; }
            set
            {
                if (m_DockPanel == null)
                    throw new InvalidOperationException("The content has not been shown in a DockPanel.");
                if (value == DockState.Hidden)
                    Hide();
                else
                    Show(m_DockPanel, value);
            }
        }

        /// <summary>True while the content is in a panel but not shown.</summary>
        public bool IsHidden
        {
            get { return m_DockPanel != null && (Pane == null || !Pane.Shown); }
        }

        /// <summary>The title of the content's pane; the form's Text unless set.</summary>
        public string TabText
        {
            get { return m_TabText ?? Text; }
            set
            {
                m_TabText = value;
                if (Pane != null)
                    Pane.UpdateCaption();
            }
        }

        /// <summary>Whether the pane's close button works.</summary>
        public bool CloseButton
        {
            get { return m_CloseButton; }
            set
            {
                m_CloseButton = value;
                if (Pane != null)
                    Pane.UpdateCaption();
            }
        }

        /// <summary>Whether the pane shows a close button.</summary>
        public bool CloseButtonVisible
        {
            get { return m_CloseButtonVisible; }
            set
            {
                m_CloseButtonVisible = value;
                if (Pane != null)
                    Pane.UpdateCaption();
            }
        }

        /// <summary>The size the content takes when it floats: its own size before it was first docked.</summary>
        internal Size FloatSize
        {
            get { return m_FloatSize.IsEmpty ? Size : m_FloatSize; }
            set { m_FloatSize = value; }
        }

        /// <summary>Whether the content may be shown at dockState.</summary>
        public bool IsDockStateValid(DockState dockState)
        {
            switch (dockState)
            {
                case DockState.Float: return (m_DockAreas & DockAreas.Float) != 0;
                case DockState.Document: return (m_DockAreas & DockAreas.Document) != 0;
                case DockState.DockLeft: return (m_DockAreas & DockAreas.DockLeft) != 0;
                case DockState.DockRight: return (m_DockAreas & DockAreas.DockRight) != 0;
                case DockState.DockTop: return (m_DockAreas & DockAreas.DockTop) != 0;
                case DockState.DockBottom: return (m_DockAreas & DockAreas.DockBottom) != 0;
                case DockState.Hidden: return true;
                default: return false;
            }
        }

        /// <summary>Shows the content in dockPanel where it was last, or else in the first place that DockAreas allows.</summary>
        public void Show(DockPanel dockPanel)
        {
            DockState state = m_DockState;
            if (state == DockState.Unknown || state == DockState.Hidden)
            {
                state = DockState.Unknown;
                foreach (DockState s in new[] { DockState.Document, DockState.DockLeft, DockState.DockRight,
                    DockState.DockBottom, DockState.DockTop, DockState.Float })
                {
                    if (IsDockStateValid(s)) { state = s; break; }
                }
            }
            Show(dockPanel, state);
        }

        /// <summary>Shows the content in dockPanel at dockState; Hidden puts it there without showing it.</summary>
        public void Show(DockPanel dockPanel, DockState dockState)
        {
            if (dockPanel == null)
                throw new ArgumentNullException("dockPanel");
            if (!IsDockStateValid(dockState))
                throw new InvalidOperationException(string.Format("{0} may not be shown at {1}: its DockAreas are {2}.", Name, dockState, m_DockAreas));
            if (m_DockPanel != null && m_DockPanel != dockPanel)
                m_DockPanel.Detach(this);
            m_DockPanel = dockPanel;
            if (dockState == DockState.Hidden)
            {
                if (m_DockState == DockState.Unknown)
                    m_DockState = DockState.Hidden;
                Hide();
                return;
            }
            m_DockState = dockState;
            dockPanel.Place(this, dockState);
        }

        /// <summary>Docks a floating content back to its panel's document area or first allowed side.</summary>
        internal void DockBack()
        {
            foreach (DockState s in new[] { DockState.Document, DockState.DockRight, DockState.DockLeft,
                DockState.DockBottom, DockState.DockTop })
            {
                if (IsDockStateValid(s)) { Show(m_DockPanel, s); return; }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Moving its pane to another area or a float window may give the content a new handle; Load still comes once.
            if (m_Loaded)
                return;
            m_Loaded = true;
            base.OnLoad(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // The content was hidden (Hide or Visible = false) while its pane was on show: its pane goes too.
            if (Pane != null && Pane.Visible && !Visible)
                Pane.SetShown(false);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Pane != null)
                Pane.UpdateCaption();
        }
    }
}
