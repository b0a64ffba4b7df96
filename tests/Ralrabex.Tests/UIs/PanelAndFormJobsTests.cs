/*
 * Drives several panels and forms of the main window the way a user would. Protected handlers are
 * raised through the reflection-based Click helper, and each wait pumps messages with
 * Application.DoEvents until a deadline instead of blocking. The tests check that the model list
 * paints its selected row, that the tool strip's status strip shows and clamps progress, that the
 * image converter writes a binary STL of the expected extents and closes, and that the favourite
 * options form sets and clears favourites on the shared setting manager.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Xunit;

namespace Ralrabex.Tests.UIs
{
    public class PanelAndFormJobsTests
    {
        [Fact]
        public void ModelListRowsAreDrawnIntoThePaintGraphics()
        {
            // The model explorer's rows: drawn where the control paints, also when it is double buffered.
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            // The tree must be shown and pumped inside a host so it has a size and a handle before
            // it is drawn.
            using (var host = new Form { Size = new Size(300, 200) })
            {
                var tree = new HyTreeView { Dock = DockStyle.Fill };
                host.Controls.Add(tree);
                // A single visible, selected node makes the first row the one drawn in the
                // selected colour that the scan looks for.
                tree.Nodes.Add(new HyTreeNode("cube", 0, 0) { Visible = true, Selected = true });
                host.Show();
                Application.DoEvents();

                using (var bitmap = new Bitmap(tree.Width, tree.Height))
                {
                    // DrawToBitmap renders the tree through its own painting into the bitmap,
                    // including when it is double buffered.
                    tree.DrawToBitmap(bitmap, new Rectangle(Point.Empty, tree.Size));
                    // A selected row's name is yellow, right of the expand and visibility columns.
                    int nameColumn = tree.ITEM_IMAGE_SIZE * 2;
                    int yellow = 0;
                    // Scans a strip 60 pixels wide starting at the name column, over the first
                    // row's height only.
                    for (int x = nameColumn; x < nameColumn + 60; x++)
                        for (int y = 0; y < tree.ItemHeight; y++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            // Here yellow means red and green above 200 with blue below 80; a
                            // single pixel is enough, as drawn text gives no fixed count.
                            if (c.R > 200 && c.G > 200 && c.B < 80)
                                yellow++;
                        }
                    Assert.True(yellow > 0);
                }
            }
        }

        [Fact]
        public void TheToolStripHostsTheStatusStripThatProgressReaches()
        {
            // The main window's tool strip carries the progress bar of loads, slices and conversions.
            var toolStrip = new HyToolStrip();
            try
            {
                HyStatusStrip status = toolStrip.Controls.OfType<HyStatusStrip>().Single();
                HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_LOAD, 40, 100);
                Assert.Equal(40, status.GetProgress());
                // A value past the maximum, 250 of 100, must show as 100 rather than overflow the
                // bar.
                HyStatusManager.GetInstance().UpdateProgress(HyProgressType.PROGRESS_MODEL_LOAD, 250, 100);
                Assert.Equal(100, status.GetProgress());
            }
            finally
            {
                HyFormEditorManager.GetInstance().UnregisterEditor("HyToolStrip");
                toolStrip.Dispose();
            }
        }

        /// <summary>
        /// Both resolutions must give the same extents below, so the model's size must not depend
        /// on this value.
        /// </summary>
        [Theory]
        [InlineData(0.1)]
        // A resolution above 1 keeps less than one pixel per unit: the image is not shrunk to nothing.
        [InlineData(2.0)]
        public void AnImageBecomesAModelOfTheOutputSizeAndHeight(double resolution)
        {
            // The converter reports its progress to the status strip, which registers itself.
            new HyStatusStrip();
            // A unique file name keeps leftover images from other runs from being read.
            string image = Path.Combine(Path.GetTempPath(), "convert-" + Guid.NewGuid().ToString("N") + ".png");
            string output = HyGeneralOption.m_strDocumentMiretoRoot + "\\TempImage.stl";
            using (var bitmap = new Bitmap(60, 40))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                // The black disc gives the darkest pixels, which must reach the top height checked
                // below.
                g.FillEllipse(Brushes.Black, 15, 5, 30, 30);
                bitmap.Save(image);
            }
            var form = new HyFrmImageConvert();
            try
            {
                form.Show();
                form.LoadImage(image);
                ((NumericUpDown)form.Controls.Find("numericUpDown2", true).Single()).Value = (decimal)resolution;
                Application.DoEvents();
                Control convert = form.Controls.Find("m_ImageConvert_btnConvert", true).Single();
                Click(convert);
                // The conversion disposes the form when it ends; messages are pumped until then or
                // for up to 60 seconds, and the assert tells a timeout apart.
                DateTime until = DateTime.Now.AddSeconds(60);
                while (!form.IsDisposed && DateTime.Now < until)
                    Application.DoEvents();

                Assert.True(form.IsDisposed);
                float[] min = { float.MaxValue, float.MaxValue, float.MaxValue }, max = { float.MinValue, float.MinValue, float.MinValue };
                // Binary STL layout: an 80-byte header and a 32-bit triangle count, then for each
                // triangle a 12-byte normal, three vertices of three floats and a 16-bit attribute
                // word.
                using (var reader = new BinaryReader(File.OpenRead(output)))
                {
                    reader.ReadBytes(80);
                    uint count = reader.ReadUInt32();
                    Assert.True(count > 0);
                    for (uint t = 0; t < count; t++)
                    {
                        reader.ReadBytes(12);
                        for (int v = 0; v < 9; v++)
                        {
                            float f = reader.ReadSingle();
                            // v % 3 sends each vertex float to X, Y or Z, so min and max end up as
                            // the bounding box.
                            min[v % 3] = Math.Min(min[v % 3], f);
                            max[v % 3] = Math.Max(max[v % 3], f);
                        }
                        reader.ReadUInt16();
                    }
                }
                // The longer side is output X 100 over the image's 60 pixels, the ratio kept on Y;
                // the grid has a vertex on every pixel edge. The darkest pixels stand at base plus
                // total height.
                var option = HyGeneralOptionManager.GetInstance().GeneralOption.ImageConverterOption;
                // Sixty pixels give 61 vertex columns, so X spans 100 / 60 * 61 ≈ 101.67; forty
                // pixels give 41 rows, so Y spans ≈ 68.33.
                Assert.Equal(100.0 / 60 * 61, max[0] - min[0], 2);
                Assert.Equal(100.0 / 60 * 41, max[1] - min[1], 2);
                Assert.Equal(0, min[2], 2);
                Assert.Equal(option.BaseHeight + option.TotalHeight, max[2], 2);
            }
            finally
            {
                File.Delete(image);
                File.Delete(output);
                form.Dispose();
            }
        }

        [Fact]
        public void ConvertWithNoImageEndsAndClosesTheForm()
        {
            // With no image the conversion ends at once; its wait must end too, and the form goes.
            var form = new HyFrmImageConvert();
            try
            {
                form.Show();
                Application.DoEvents();
                Click(form.Controls.Find("m_ImageConvert_btnConvert", true).Single());
                // With no image the form should close quickly, so ten seconds bound the wait.
                DateTime until = DateTime.Now.AddSeconds(10);
                while (!form.IsDisposed && DateTime.Now < until)
                    Application.DoEvents();

                Assert.True(form.IsDisposed);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void FavouritesTakeTheBasicOptionsByDefaultAndCheckAllTicksOrClearsThemAll()
        {
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            HyJsonSettingManager manager = HyJsonSettingManager.GetInstance();
            var favourites = manager.SettingAttribute.Favorite.Attribute;
            // Copies the favourites, because the form changes the manager's dictionary in place.
            var saved = favourites.ToDictionary(kv => kv.Key, kv => kv.Value);
            var form = new HyFrmFavoritePrintOption();
            try
            {
                form.Show();
                var checkAll = (CheckBox)form.Controls.Find("m_ChkboxAll", true).Single();
                // Default picks the basic options: layer height is among them and the heated bed
                // setting is not, so the check-all box stays clear.
                Click(form.Controls.Find("m_BtnDefault", true).Single());
                Assert.True(manager.HasFavoriteAttribute("layer_height"));
                Assert.False(manager.HasFavoriteAttribute("machine_heated_bed"));
                Assert.False(checkAll.Checked);

                // Ticking check-all must mark every key, and clearing it must unmark every key.
                checkAll.Checked = true;
                Assert.All(favourites.Keys, key => Assert.True(manager.HasFavoriteAttribute(key)));
                checkAll.Checked = false;
                Assert.DoesNotContain(favourites.Keys, key => manager.HasFavoriteAttribute(key));
            }
            finally
            {
                form.Dispose();
                // Refills the same dictionary object instead of replacing it, since the manager
                // holds this instance.
                favourites.Clear();
                foreach (var kv in saved)
                    favourites.Add(kv.Key, kv.Value);
            }
        }

        /// <summary>
        /// Calls the control's protected OnClick through reflection, so its Click handlers run
        /// without a real mouse click.
        /// </summary>
        private static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
