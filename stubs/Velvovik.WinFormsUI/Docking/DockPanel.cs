// Stand-in for the maker's WinForms library: the panel that lays out docked contents in a simple split layout.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Velvovik.WinFormsUI.Docking
{
    /// <summary>
    /// Lays out DockContents: one area on each side (left and right the full height, top and bottom
    /// between them), each with a splitter to resize it, and the document area filling the middle.
    /// An area shows while one of its contents shows; the contents of one area share it evenly.
    /// A floating content sits in a tool window of its own, owned by the panel's form.
    /// </summary>
    public class DockPanel : Panel
    {
        private const double MAX_SIDE_PORTION = 0.45;

        private readonly Dictionary<DockState, DockZone> m_Zones = new Dictionary<DockState, DockZone>();
        private readonly List<DockContent> m_Contents = new List<DockContent>();

        public DockPanel()
        {
            // The last control added docks first: the document area is added first so that it fills what the sides leave.
            AddZone(DockState.Document, DockStyle.Fill);
            AddZone(DockState.DockBottom, DockStyle.Bottom);
            AddZone(DockState.DockTop, DockStyle.Top);
            AddZone(DockState.DockRight, DockStyle.Right);
            AddZone(DockState.DockLeft, DockStyle.Left);
        }

        /// <summary>The contents shown in this panel, docked, floating or hidden.</summary>
        public IList<DockContent> Contents
        {
            get { return m_Contents.AsReadOnly(); }
        }

        private void AddZone(DockState state, DockStyle dock)
        {
            DockZone zone = new DockZone(state) { Dock = dock, Visible = false };
            if (dock != DockStyle.Fill)
            {
                zone.Splitter = new Splitter { Dock = dock, Visible = false };
                Controls.Add(zone.Splitter);
            }
            Controls.Add(zone);
            m_Zones.Add(state, zone);
        }

        /// <summary>Puts content at state (a side, the document area or floating) and shows it.</summary>
        internal void Place(DockContent content, DockState state)
        {
            if (!m_Contents.Contains(content))
                m_Contents.Add(content);

            DockPane pane = content.Pane;
            if (pane == null)
            {
                // The content becomes a child of its pane once and for all; only the pane moves from here on.
                content.Visible = false;
                content.FloatSize = content.Size;
                content.TopLevel = false;
                content.FormBorderStyle = FormBorderStyle.None;
                pane = new DockPane(content);
            }

            if (state == DockState.Float)
            {
                if (pane.Zone != null)
                    pane.Zone.RemovePane(pane);
                if (pane.FloatWindow == null)
                    new FloatWindow(pane, FindForm());
            }
            else
            {
                DockZone zone = m_Zones[state];
                if (pane.FloatWindow != null)
                    pane.FloatWindow.Release();
                if (pane.Zone != zone)
                {
                    if (pane.Zone != null)
                        pane.Zone.RemovePane(pane);
                    if (zone.PaneCount == 0 && !zone.Sized)
                        zone.SetSize(state == DockState.DockLeft || state == DockState.DockRight ? content.FloatSize.Width : content.FloatSize.Height);
                    zone.AddPane(pane);
                }
            }
            pane.UpdateCaption();
            pane.SetShown(true);
            content.Visible = true;
            content.BringToFront();
        }

        /// <summary>Takes content out of this panel altogether (it was disposed or moved to another panel).</summary>
        internal void Detach(DockContent content)
        {
            m_Contents.Remove(content);
            DockPane pane = content.Pane;
            if (pane == null)
                return;
            content.Pane = null;
            if (pane.Zone != null)
                pane.Zone.RemovePane(pane);
            if (pane.FloatWindow != null)
                pane.FloatWindow.Release();
            if (!content.IsDisposed)
            {
                pane.Controls.Remove(content);
                content.Visible = false;
                content.TopLevel = true;
            }
            pane.Dispose();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            // No side takes more than MAX_SIDE_PORTION of the panel, so the document area always keeps room.
            foreach (DockZone zone in m_Zones.Values)
                zone.Limit(this, MAX_SIDE_PORTION);
            base.OnLayout(levent);
        }
    }

    /// <summary>One area of a DockPanel: holds the panes of the contents docked there, side by side along its length.</summary>
    internal class DockZone : Panel
    {
        private readonly List<DockPane> m_Panes = new List<DockPane>();

        public DockZone(DockState state)
        {
            State = state;
        }

        public DockState State { get; private set; }
        public Splitter Splitter { get; set; }
        public bool Sized { get; private set; }
        public int PaneCount { get { return m_Panes.Count; } }

        private bool IsVertical
        {
            get { return State == DockState.DockLeft || State == DockState.DockRight || State == DockState.Document; }
        }

        public void SetSize(int size)
        {
            Sized = true;
            if (State == DockState.DockLeft || State == DockState.DockRight)
                Width = Math.Max(size, 50);
            else if (State != DockState.Document)
                Height = Math.Max(size, 50);
        }

        public void Limit(Control panel, double portion)
        {
            if (State == DockState.DockLeft || State == DockState.DockRight)
            {
                if (panel.Width > 0 && Width > panel.Width * portion)
                    Width = (int)(panel.Width * portion);
            }
            else if (State != DockState.Document)
            {
                if (panel.Height > 0 && Height > panel.Height * portion)
                    Height = (int)(panel.Height * portion);
            }
        }

        public void AddPane(DockPane pane)
        {
            m_Panes.Add(pane);
            pane.Zone = this;
            pane.Dock = DockStyle.None;
            Controls.Add(pane);
            UpdateZone();
        }

        public void RemovePane(DockPane pane)
        {
            m_Panes.Remove(pane);
            pane.Zone = null;
            Controls.Remove(pane);
            UpdateZone();
        }

        /// <summary>Shows the area (and its splitter) while one of its panes shows, and lays the panes out.</summary>
        public void UpdateZone()
        {
            bool any = m_Panes.Exists(p => p.Shown);
            if (Splitter != null)
                Splitter.Visible = any;
            Visible = any;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<DockPane> shown = m_Panes.FindAll(p => p.Shown);
            if (shown.Count == 0)
                return;
            Rectangle area = ClientRectangle;
            int length = IsVertical ? area.Height : area.Width;
            int start = 0;
            for (int i = 0; i < shown.Count; i++)
            {
                int end = length * (i + 1) / shown.Count;
                shown[i].Bounds = IsVertical
                    ? new Rectangle(area.X, area.Y + start, area.Width, end - start)
                    : new Rectangle(area.X + start, area.Y, end - start, area.Height);
                start = end;
            }
        }
    }

    /// <summary>Holds one content under a caption bar with its TabText and a close button, in an area or a float window.</summary>
    internal class DockPane : Panel
    {
        private readonly Panel m_Caption;
        private readonly Label m_Title;
        private readonly Label m_Close;

        public DockPane(DockContent content)
        {
            Content = content;

            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            content.Pane = this;

            m_Title = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            m_Close = new Label { Dock = DockStyle.Right, Text = "X", Width = 22, TextAlign = ContentAlignment.MiddleCenter };
            m_Close.Click += (s, e) => { if (Content.CloseButton) Content.Close(); };
            m_Caption = new Panel { Dock = DockStyle.Top, Height = SystemFonts.DefaultFont.Height + 8,
                BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText };
            m_Caption.Controls.Add(m_Title);
            m_Caption.Controls.Add(m_Close);
            // A double-click on the caption floats the content.
            m_Title.DoubleClick += (s, e) =>
            {
                if (Content.IsDockStateValid(DockState.Float))
                    Content.Show(Content.DockPanel, DockState.Float);
            };
            // The caption is added after the content, so that it docks first and the content fills what is left.
            Controls.Add(m_Caption);
        }

        public DockContent Content { get; private set; }

        /// <summary>The area the pane is in, or null while it floats.</summary>
        public DockZone Zone { get; set; }

        /// <summary>The window the pane floats in, or null while it is docked.</summary>
        public FloatWindow FloatWindow { get; set; }

        /// <summary>Whether the content is on show (its own choice, apart from whether the main window shows).</summary>
        public bool Shown { get; private set; }

        public void SetShown(bool shown)
        {
            Shown = shown;
            Visible = shown;
            if (Zone != null)
                Zone.UpdateZone();
            if (FloatWindow != null)
                FloatWindow.Visible = shown;
        }

        /// <summary>The document area and float windows have no caption; the sides show the content's TabText and close button.</summary>
        public void UpdateCaption()
        {
            m_Caption.Visible = Zone != null && Zone.State != DockState.Document;
            m_Title.Text = Content.TabText;
            m_Close.Visible = Content.CloseButtonVisible;
            m_Close.ForeColor = Content.CloseButton ? m_Caption.ForeColor : SystemColors.GrayText;
            if (FloatWindow != null)
            {
                FloatWindow.Text = Content.TabText;
                FloatWindow.ControlBox = Content.CloseButtonVisible;
            }
        }
    }

    /// <summary>The tool window a floating content's pane sits in; closing it closes the content, double-clicking its title docks it back.</summary>
    internal class FloatWindow : Form
    {
        private readonly DockPane m_Pane;
        private bool m_Released;

        public FloatWindow(DockPane pane, Form owner)
        {
            m_Pane = pane;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ClientSize = pane.Content.FloatSize;
            if (owner != null)
            {
                Owner = owner;
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            }
            pane.FloatWindow = this;
            pane.Dock = DockStyle.Fill;
            Controls.Add(pane);
        }

        /// <summary>Gives the pane back (it docks again, or its content is gone) and closes the window.</summary>
        public void Release()
        {
            m_Released = true;
            m_Pane.FloatWindow = null;
            Controls.Remove(m_Pane);
            // Released from inside this window's own close button (its content closed): the window
            // goes once that click is handled.
            if (IsHandleCreated)
            {
                Hide();
                BeginInvoke(new Action(() => { Close(); Dispose(); }));
            }
            else
                Dispose();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (m_Released || e.CloseReason != CloseReason.UserClosing)
                return;
            // The user closes the content, not the window: the content's own FormClosing decides.
            e.Cancel = true;
            if (m_Pane.Content.CloseButton)
                m_Pane.Content.Close();
        }

        protected override void WndProc(ref Message m)
        {
            const int WM_NCLBUTTONDBLCLK = 0xA3;
            if (m.Msg == WM_NCLBUTTONDBLCLK && !m_Released)
            {
                m_Pane.Content.DockBack();
                return;
            }
            base.WndProc(ref m);
        }
    }
}
