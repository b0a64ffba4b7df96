/*
 * Checks how the model list's panels and the 3D view react to model edits, using small box meshes
 * that Box builds. Some tests drive the program through its singleton command, history, mode and
 * stage managers, passing HyCommandType values in and reading back model state or panel controls.
 * Each test that repoints a shared manager at its own 3D control saves the old setting first and
 * puts it back in a finally block, together with disposing the model view, so later tests see the
 * managers as they were. The HyPreviewProperty tests only lay out the panel and look up its child
 * controls by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.UICore;
using Ralrabex.UIs;
using Ralrabex.UIs.UIComponents;
using Xunit;
using ViewOption = Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption;

namespace Ralrabex.Tests.UIs
{
    /// <summary>
    /// Rules behind the model list's panels. (The 3D control can't be made in the test host: it
    /// loads its images from icons/ beside the process's program, which here is the test host.)
    /// </summary>
    public class ModelPanelsTests
    {
        /// <summary>
        /// Builds an axis-aligned box from the origin to (x, y, z) as 12 triangles, named name,
        /// with its source given as name + ".stl".
        /// </summary>
        static Hy3DPrintModel Box(string name, float x, float y, float z, object context = null)
        {
            SimpleMesh mesh = new SimpleMesh();
            // The box's eight corners: the first four lie on z = 0 and the last four repeat them
            // on z.
            float[][] p = {
                new[] { 0f, 0f, 0f }, new[] { x, 0f, 0f }, new[] { x, y, 0f }, new[] { 0f, y, 0f },
                new[] { 0f, 0f, z }, new[] { x, 0f, z }, new[] { x, y, z }, new[] { 0f, y, z } };
            // 36 corner indices, three per triangle and two triangles for each of the six faces.
            int[] t = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 };
            // The mesh takes one flat x, y, z triple per triangle corner, so 36 indices add 108
            // floats.
            foreach (int i in t) mesh.vertices.AddRange(p[i]);
            Hy3DPrintModel model = new Hy3DPrintModel(context, name, 0);
            model.SetModel(mesh, name + ".stl", new RHVector3(), -1);
            return model;
        }

        [Fact]
        public void AnAppliedTransformTellsTheModelListTheNewSize()
        {
            // The model list refreshes its size and position fields on "FinishTransform".
            Hy3DPrintModel model = Box("m", 10, 20, 30);
            // The sizes the model reports, taken at each FinishTransform event.
            var heard = new List<RHVector3>();
            model.PropertyChangeEvent += (s, name, type, value, changed) =>
            {
                if (name == "FinishTransform") heard.Add(new RHVector3(((Hy3DPrintModel)s).BBox.Size));
            };
            // a rotation as the transform fields and the manipulator apply it
            HyTransformArgument transform = new HyTransformArgument();
            // The model is recorded with true before it changes and with false after, so the
            // rotation falls between the two calls.
            transform.UpdateTransform(model, true);
            // A quarter turn about X swaps the Y and Z extents: the 10 x 20 x 30 box becomes 10 x
            // 30 x 20.
            model.MultRSMatrix(OpenTK.Matrix4.CreateRotationX((float)Math.PI / 2));
            transform.UpdateTransform(model, false);
            transform.PerformTransform(true);

            // One PerformTransform raises exactly one FinishTransform.
            Assert.Single(heard);
            Assert.Equal(30, heard[0].Y, 3);   // the height turned onto Y
            Assert.Equal(20, heard[0].Z, 3);
        }

        [Fact]
        public void AModelJoiningTheViewUnderATakenNameGetsTheNextFreeNumber()
        {
            // The model explorer knows models by name: a file opened twice is listed as two rows.
            Hy3DView view = new Hy3DView(null);
            // Each name is asked for before AddModel, so it is checked only against the boxes
            // already in the view.
            for (int i = 0; i < 3; i++)
            {
                Hy3DPrintModel model = Box("cube", 20, 20, 20);
                model.Name = view.GetFreeModelName(model.Name);
                view.AddModel(model);
            }
            // The first box keeps its name, and each later one gets the lowest number after it
            // that no model in the view has yet.
            Assert.Equal(new[] { "cube", "cube(2)", "cube(3)" }, view.GetPrintModels().Select(m => m.Name));
        }

        [Fact]
        public void UndoOfShowAllHidesOnlyTheModelsItShowed()
        {
            Hy3DControl control = TestHost.ControlWithItsView();
            HyFrmModelView modelView = TestHost.ModelViewOver(control);
            // The mode manager is a process-wide singleton, so its context is saved here and
            // restored in finally.
            object context = HyModeManager.GetInstance().GetContext();
            HyModeManager.GetInstance().SetContext(control);   // the history's undo redraws it
            try
            {
                // The boxes take the control as their context, the same one the mode manager now
                // holds.
                Hy3DPrintModel[] models = { Box("a", 20, 20, 20, control), Box("b", 20, 20, 20, control), Box("c", 20, 20, 20, control) };
                foreach (Hy3DPrintModel model in models) control.Get3DView().AddModel(model);
                // Only c starts hidden, so Show All changes only c.
                models[2].Visible = false;

                HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MODEL_SHOW_ALL);
                Assert.All(models, m => Assert.True(m.Visible));
                HyHistoryManager.GetInstance().DoUndo();

                // Undo hides c again and leaves a and b shown, because they were already visible
                // before Show All.
                Assert.Equal(new[] { true, true, false }, models.Select(m => m.Visible));
            }
            finally
            {
                HyModeManager.GetInstance().SetContext(context);
                modelView.UnRegisterEditor();
                modelView.Dispose();
            }
        }

        [Fact]
        public void APedestalPanelLaidOutForTheSelectedPedestalComesBackWithItsCheckBoxForAModel()
        {
            using (var preview = new HyPreviewProperty())
            {
                // the pedestal itself selected: its fields only
                preview.SetPropertyViewMode(ViewOption.ImagePreview | ViewOption.ModelInformation | ViewOption.PedestalSelected);
                // Controls.Find with true searches every nested control, so an empty result means
                // the check box is nowhere in the panel.
                Assert.Empty(preview.Controls.Find("chkStagePropertyInsertState", true));
                // then a model with a pedestal: the Pedestal check box over the type and fields
                preview.SetPropertyViewMode(ViewOption.ImagePreview | ViewOption.ModelInformation | ViewOption.Pedestal | ViewOption.PedestalExtended);
                // Single also shows that switching modes doesn't leave a second copy of the check
                // box from an earlier layout.
                Assert.Single(preview.Controls.Find("chkStagePropertyInsertState", true));
                Assert.Single(preview.Controls.Find("cbStageType", true));
            }
        }

        [Fact]
        public void TheSliceInformationAfterASliceShowsEveryRowWhole()
        {
            using (var form = new Form())
            using (var preview = new HyPreviewProperty())
            {
                // GCodeInformation adds the slice information block that is checked below.
                preview.SetPropertyViewMode(ViewOption.ImagePreview | ViewOption.ModelInformation | ViewOption.GCodeInformation);
                form.Controls.Add(preview);
                form.Show();   // shown, the panel takes its body font
                // what a slice's end sends: the FDM layout, then the print options
                preview.UpdateSliceInfo(SliceInfoType.SLICE_INFO_INITIALIZE, "FDM", null);
                preview.UpdateSliceInfo(SliceInfoType.SLICE_INFO_EXTRUDE_TEMP, "210", null);
                preview.UpdateSliceInfo(SliceInfoType.SLICE_INFO_BED_TEMP, "60", null);
                preview.UpdateSliceInfo(SliceInfoType.SLICE_INFO_OUT_WALL, "0.8", null);
                preview.UpdateSliceInfo(SliceInfoType.SLICE_INFO_INFILL, "20", null);
                // The slice information control must appear exactly once in the panel.
                Control info = preview.Controls.Find("hySliceInfoControl", true).Single();
                // Only the panel's direct children are searched, and the foreach casts each of
                // them to Label.
                foreach (Label label in info.Controls.Find("SliceInformationPanel", false).Single().Controls)
                {
                    // A label whose bottom edge is below the control's height would be cut off.
                    Assert.True(label.Bottom <= info.Height, label.Name + " is below the panel");
                    // A preferred width wider than the label means its text doesn't fit on one
                    // line.
                    Assert.True(label.PreferredSize.Width <= label.Width, label.Name + " \"" + label.Text + "\" wraps");
                }
            }
        }

        [Fact]
        public void ThePedestalPanelChangesTheSelectedModelsPedestal()
        {
            // the 3D view's control, as the model view and the stage manager hold it
            Hy3DControl control = TestHost.ControlWithItsView();
            HyFrmModelView modelView = TestHost.ModelViewOver(control);
            // The stage manager is a singleton: its current type and context are saved or reset in
            // finally.
            HyStageManager stages = HyStageManager.GetInstance();
            HyStageType eType = stages.CurrentType;
            stages.SetContext(control);
            try
            {
                using (var preview = new HyPreviewProperty())
                {
                    Hy3DPrintModel model = Box("m", 20, 20, 20, control);
                    control.Get3DView().AddModel(model);
                    control.Get3DView().SetSelectModel(model);
                    // the Pedestal check box's command adds one; selecting the model clears the current stage
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_STAGE_ADD, model, HyStageType.HY_STAGE_TYPE_RECTANGLE);
                    // Adding the stage leaves it as the current stage, and this deselects it as
                    // selecting the model would.
                    stages.DeselectStage(null);
                    // The added pedestal is the model's only child of type Hy3DPedestal.
                    Hy3DPedestal pedestal = model.GetChildList().OfType<Hy3DPedestal>().Single();
                    pedestal.MakeRaft();   // as the view's paint makes its shape

                    preview.SetPropertyViewMode(ViewOption.ImagePreview | ViewOption.ModelInformation | ViewOption.Pedestal | ViewOption.PedestalExtended);
                    // The check box shows the model's existing pedestal as soon as the panel is
                    // laid out.
                    Assert.True(((CheckBox)preview.Controls.Find("chkStagePropertyInsertState", true).Single()).Checked);   // the model has one
                    ((ComboBox)preview.Controls.Find("cbStageType", true).Single()).SelectedIndex = (int)HyStageType.HY_STAGE_TYPE_CIRCLE;
                    ((NumericUpDown)preview.Controls.Find("nudStageWidth", true).Single()).Value = 42;
                    // The raft is rebuilt so that the values set in the combo box and width field
                    // are applied before they are read back.
                    pedestal.MakeRaft();
                    Assert.Equal(HyStageType.HY_STAGE_TYPE_CIRCLE, pedestal.StateType);
                    // Checked to three decimal places.
                    Assert.Equal(42, pedestal.RaftWidth, 3);
                }
            }
            finally
            {
                stages.DeselectStage(null);
                stages.SetContext(null);
                stages.CurrentType = eType;
                modelView.UnRegisterEditor();
                modelView.Dispose();
            }
        }
    }
}
