/*
 * Hosts the print monitor and support editor forms in a DockPanel inside a plain form and checks
 * how they move between dock states. The first test shows each form where it is allowed, expects
 * an InvalidOperationException for a state outside its allowed areas, and then moves the monitor
 * through float, hidden and a docked edge. The second test closes the docked support editor and
 * checks that it is neither disposed nor moved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralrabex.UIs;
using Velvovik.WinFormsUI.Docking;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    public class DockingStateTests
    {
        [Fact]
        public void DockedPanelsGoOnlyWhereTheirDesignAllows()
        {
            using (var host = new Form { Size = new Size(1000, 700) })
            {
                var panel = new DockPanel { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                var monitor = new HyFrmPrintMonitor();
                var editor = new HyFrmSupportEditor();

                monitor.Show(panel, DockState.DockBottom);
                editor.Show(panel, DockState.DockRight);
                Assert.Equal(DockState.DockBottom, monitor.DockState);
                Assert.Equal(DockState.DockRight, editor.DockState);

                // Each rejected Show throws before anything moves, so the monitor still reports
                // the bottom state right after.
                Assert.Throws<InvalidOperationException>(() => monitor.Show(panel, DockState.DockRight));
                Assert.Throws<InvalidOperationException>(() => editor.Show(panel, DockState.Document));
                Assert.Equal(DockState.DockBottom, monitor.DockState);

                monitor.Show(panel, DockState.Float);
                Assert.Equal(DockState.Float, monitor.DockState);
                // Floating moves the monitor into its own window, so its parent form is no longer
                // the host; docking it to the top edge brings it back under the host.
                Assert.NotSame(host, monitor.ParentForm);
                monitor.Hide();
                Assert.Equal(DockState.Hidden, monitor.DockState);
                monitor.Show(panel, DockState.DockTop);
                Assert.Equal(DockState.DockTop, monitor.DockState);
                Assert.Same(host, monitor.ParentForm);
                // the forms go with the host: they take no more commands
                monitor.UnRegisterEditor();
                editor.UnRegisterEditor();
            }
        }

        [Fact]
        public void ClosingTheDockedSupportEditorKeepsIt()
        {
            using (var host = new Form { Size = new Size(1000, 700) })
            {
                var panel = new DockPanel { Dock = DockStyle.Fill };
                host.Controls.Add(panel);
                var editor = new HyFrmSupportEditor();
                editor.Show(panel, DockState.DockRight);
                // Showing the host and running the queued messages creates the windows first, so
                // Close acts on a docked form that is really on screen.
                host.Show();
                Application.DoEvents();

                editor.Close();
                Application.DoEvents();

                // Close leaves the editor alive and in its right dock, so the same instance can be
                // shown again.
                Assert.False(editor.IsDisposed);
                Assert.Equal(DockState.DockRight, editor.DockState);
            }
        }
    }
}
