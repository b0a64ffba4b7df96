/*
 * Checks that filling the pedestal and raft panels of the preview property control selects each
 * shape's current type in its combo box. The shapes are built on a 3D view control whose
 * constructor never ran, so they carry their types but draw nothing. Each combo's index is
 * compared with the enum value cast to int, so the combo items must be listed in enum order.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.Engine3D.ModelTemplate3D;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;
using Xunit;
using ViewOption = Ralrabex.UIs.UIComponents.HyBaseProperty.HyPreviewPropertyViewOption;

namespace Ralrabex.Tests.UIs
{
    public class PedestalRaftTypeListTests
    {
        [Fact]
        public void FillingThePedestalAndRaftPanelsShowsTheirCurrentType()
        {
            // the 3D view's control that the shapes redraw, with nothing behind it
            Hy3DControl control = (Hy3DControl)FormatterServices.GetUninitializedObject(typeof(Hy3DControl));
            // GetUninitializedObject skips every constructor, so the finalizer is suppressed to
            // keep it from running later on an object that was never set up.
            GC.SuppressFinalize(control);
            using (var preview = new HyPreviewProperty())
            {
                // The pedestal, extended pedestal and raft-selected flags are combined so that
                // both panels asserted below are part of the view.
                preview.SetPropertyViewMode(ViewOption.ImagePreview | ViewOption.Pedestal | ViewOption.PedestalExtended | ViewOption.RaftSelected);
                // as the model list fills the panels when the shapes are made
                preview.UpdatePedestalSize(new Hy3DPedestal(new Hy3DPrintModel(control, "m", 0), "m::Pedestal", 3f, new Hy3DColor(), HyStageType.HY_STAGE_TYPE_HEXAGON));
                // Rectangle is set here and read back as the raft combo's selected index, so a
                // raft panel that ignored the shape's type would fail the second assertion.
                preview.UpdateRaftProperty(new Hy3DRaft(control, "RAFT", 2f, new Hy3DColor(), HyRaftType.Rectangle));
                Assert.Equal((int)HyStageType.HY_STAGE_TYPE_HEXAGON, ((ComboBox)preview.Controls.Find("cbStageType", true).Single()).SelectedIndex);
                Assert.Equal((int)HyRaftType.Rectangle, ((ComboBox)preview.Controls.Find("cbRaftType", true).Single()).SelectedIndex);
            }
        }
    }
}
