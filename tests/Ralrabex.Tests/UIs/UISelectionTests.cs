/*
 * Tests selection in two controls. The category viewer lists only visible categories in the order
 * given and selects the first one without reporting it. Only SelectItem raises its selection
 * event; selecting by group label changes the selection without reporting it. The layer control
 * moves the current layer with keys, staying within its minimum and the sliced maximum, and
 * returns false for keys it does not handle.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    public class UISelectionTests
    {
        [Fact]
        public void CategoryViewerListsVisibleCategoriesAndReportsOnlyTheUsersPick()
        {
            var viewer = new HyCategoryViewer();
            var picked = new List<string>();
            // Every reported selection is recorded by id, so any selection made without reporting
            // leaves no trace here.
            viewer.OnSelectionChanged += category => picked.Add(category.Id);

            viewer.SetCategories(new Dictionary<string, HyDefSettingCategory>
            {
                { "resolution", new HyDefSettingCategory { Label = "Quality", Visible = true } },
                { "machine", new HyDefSettingCategory { Label = "Machine", Visible = false } },
                { "infill", new HyDefSettingCategory { Label = "Infill", Visible = true } },
            });

            // "machine" is hidden, so only the two visible categories are listed, in the order
            // they were given.
            Assert.Equal(new[] { "resolution", "infill" }, viewer.Categories.Select(c => c.Id));
            Assert.Equal("resolution", viewer.SelectedCategory.Id);
            // The first visible category is selected on fill without raising the event.
            Assert.Empty(picked);

            Assert.True(viewer.SelectItem("infill"));
            // A hidden category cannot be selected, so SelectItem returns false and nothing is
            // reported.
            Assert.False(viewer.SelectItem("machine"));
            // Selecting by the group label "Quality" moves the selection back to "resolution" but
            // adds nothing to the picked list.
            viewer.On_GroupSelectionChange("Quality");

            Assert.Equal(new[] { "infill" }, picked);
            Assert.Equal("resolution", viewer.SelectedCategory.Id);
        }

        [Fact]
        public void LayerKeysStepWithinTheSlicedLayers()
        {
            using (var layers = new HyFrmLayerControl())
            {
                layers.MaxLayer = 20;
                layers.SetLayer(5, false);

                // Up moves one layer, from 5 to 6, and returns true because the key was handled.
                Assert.True(layers.ExecuteKeyCode(Keys.None, Keys.Up));
                Assert.Equal(6, layers.CurrentLayer);
                // Shift+Up moves ten layers, from 6 to 16; the next one would reach 26 and stops
                // at MaxLayer 20.
                layers.ExecuteKeyCode(Keys.Shift, Keys.Up);
                Assert.Equal(16, layers.CurrentLayer);
                layers.ExecuteKeyCode(Keys.Shift, Keys.Up);
                Assert.Equal(20, layers.CurrentLayer);
                layers.ExecuteKeyCode(Keys.None, Keys.Home);
                Assert.Equal(layers.MinLayer, layers.CurrentLayer);
                // An unhandled key returns false and leaves the layer as it is.
                Assert.False(layers.ExecuteKeyCode(Keys.None, Keys.A));
                layers.UnRegisterEditor();
            }
        }
    }
}
