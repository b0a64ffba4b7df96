/*
 * Drives single UI controls directly and checks their value rules: clamping of numbers and
 * progress, mapping of labels to keys in the option combo, exclusive selection in a toggle group,
 * pixel write-back in the bitmap wrapper, and stepping in the typed text box. Key presses and
 * clicks are sent through the protected OnKeyDown and OnClick methods by reflection, so each
 * control's own overrides run as they would for real input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ralrabex.UIs.UIComponents;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    public class UIControlsTests
    {
        [Fact]
        public void NumericAndProgressValuesAreClampedToTheirRange()
        {
            var updown = new HyNumericUpDown { Minimum = -10, Maximum = 10 };
            updown.Value = 25;
            // 25 is above Maximum 10, so it is stored as 10; -30 below is stored as -10.
            Assert.Equal(10m, updown.Value);
            updown.Value = -30;
            Assert.Equal(-10m, updown.Value);

            var bar = new HyColorProgressBar { Minimum = 0, Maximum = 100, Step = 40 };
            // With Step 40 the value goes 40, 80, then 120, which is capped at Maximum 100.
            bar.PerformStep();
            bar.PerformStep();
            bar.PerformStep();
            Assert.Equal(100, bar.Value);
            // Lowering Maximum below the current value 100 pulls the value down to the new limit,
            // 50.
            bar.Maximum = 50;
            Assert.Equal(50, bar.Value);
        }

        [Fact]
        public void OptionComboMapsLabelsToKeysAndSelectsByKeySilently()
        {
            var combo = new HyComboBox();
            // An empty option set is refused and returns false.
            Assert.False(combo.ParseOptionData(new Dictionary<string, object>()));
            // Dictionary keys are the option keys and the values are the labels that the combo
            // shows.
            Assert.True(combo.ParseOptionData(new Dictionary<string, object> { { "grid", "Grid" }, { "lines", "Lines" } }));
            int raised = 0;
            // The handler is attached after filling, so only changes made from here on are
            // counted.
            combo.SelectedValueChanged += (s, e) => raised++;

            // Selecting by key shows the matching label "Lines" and raises no
            // SelectedValueChanged, as the zero count shows.
            combo.UpdateKeyItem("lines");
            Assert.Equal("Lines", combo.SelectedItem);
            Assert.Equal(0, raised);
            Assert.Equal("grid", combo.GetKeyItem("Grid"));
            // A label with no matching option comes back unchanged rather than as null.
            Assert.Equal("unknown", combo.GetKeyItem("unknown"));
        }

        [Fact]
        public void ToggleButtonClickSelectsItAloneAndSelectsItsGroup()
        {
            var group = new HyBasicOptionGroupBox { Title = "Quality" };
            var high = new HyBasicOptionToggleButton();
            // The low button starts selected, so a click on high must clear it.
            var low = new HyBasicOptionToggleButton { Selected = true };
            group.BodyPanel.Controls.Add(high);
            group.BodyPanel.Controls.Add(low);
            int changed = 0;
            string groupTitle = null;
            high.SelectedChanged += (s, e) => changed++;
            group.SelectedGroupBox += title => groupTitle = title;

            Click(high);
            // The second click on an already selected button changes nothing, which keeps the
            // change count at 1.
            Click(high);

            Assert.True(high.Selected);
            Assert.False(low.Selected);
            Assert.Equal(1, changed);
            Assert.True(group.Selected);
            // Selecting a button also selects its group box, and the group raises its title
            // through SelectedGroupBox.
            Assert.Equal("Quality", groupTitle);
        }

        [Fact]
        public void BitmapDataWritesPixelsBackAndRefusesOutsideCoordinates()
        {
            // A 3 by 2 bitmap allows x from 0 to 2 and y from 0 to 1, so (2, 1) is the last pixel
            // and x = 3 is one past the edge.
            using (var bitmap = new Bitmap(3, 2))
            {
                var data = new HyBitmapData(bitmap);
                data.SetPixel(2, 1, Color.FromArgb(255, 10, 20, 30));
                // The pixel is only read from the Bitmap after SaveBitmapData, which writes the
                // wrapper's pixel data back into it.
                data.SaveBitmapData(bitmap);
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), bitmap.GetPixel(2, 1).ToArgb());
                Assert.Throws<ArgumentOutOfRangeException>(() => data.GetPixel(3, 0));
            }
        }

        /// <summary>
        /// A number typed into a settings box and then stepped with Up steps from the number
        /// typed, not from the one before it.
        /// </summary>
        [Fact]
        public void TextBoxStepsFromTheNumberJustTyped()
        {
            // Integer input with Step 1 and default "1"; Up should turn the typed 5 into 6, not
            // step from the default 1.
            var box = new HyTextBox { AssignInputType = DataTypeEnum.Integer, Step = 1 };
            box.DefaultValue = "1";
            // the key goes down before its digit shows in the box
            KeyDown(box, Keys.D5);
            box.Text = "5";
            KeyDown(box, Keys.Up);
            Assert.Equal("6", box.Text);
        }

        private static void KeyDown(Control control, Keys key)
        {
            // MethodInfo.Invoke on the virtual OnKeyDown dispatches to the control's override, so
            // the control's own key handling runs, not just Control's.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        private static void Click(Control control)
        {
            // OnClick is invoked the same way, so the toggle button's own click handling runs.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
