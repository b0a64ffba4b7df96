/*
 * Tests for the 3D engine's model work: STL and OBJ files load into meshes and print models,
 * rotation, scale and mirror change the bounding box, the manipulator moves group members about a
 * centre, child meshes are merged or baked, indexed meshes expand with their colours, box faces
 * colour where picks find them, G-code is analysed, and rectangles are packed. Box builds the
 * triangle lists that most tests share, and WriteStl writes them to a temporary STL file that
 * ModelLoader reads back. Several tests go through manager singletons, so settings they change are
 * shared with the rest of the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OpenTK;
using Ralrabex.Engine3D;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.Engine3D.Model3D.ModelTemplate3D;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.Engine3D
{
    public class EngineJobTests
    {
        // the 12 triangles of the box (x0,y0,z0)-(x1,y1,z1), faces pointing out
        static float[] Box(float x0, float y0, float z0, float x1, float y1, float z1)
        {
            // The eight corners: 0 to 3 go round the bottom (z0) as (x0,y0), (x1,y0), (x1,y1),
            // (x0,y1), and 4 to 7 are the same corners on the top (z1).
            float[][] p = {
                new[] { x0, y0, z0 }, new[] { x1, y0, z0 }, new[] { x1, y1, z0 }, new[] { x0, y1, z0 },
                new[] { x0, y0, z1 }, new[] { x1, y0, z1 }, new[] { x1, y1, z1 }, new[] { x0, y1, z1 } };
            // 36 corner indices, two triangles per face, each wound so its normal points out: the
            // first triangle 0,2,1 gives (1,1,0)×(1,0,0) = (0,0,-1), downwards on the bottom face.
            int[] t = { 0, 2, 1, 0, 3, 2, 4, 5, 6, 4, 6, 7, 0, 1, 5, 0, 5, 4, 1, 2, 6, 1, 6, 5, 2, 3, 7, 2, 7, 6, 3, 0, 4, 3, 4, 7 };
            List<float> v = new List<float>();
            // Each index appends its three coordinates, so a box is 36 × 3 = 108 floats, nine per
            // triangle; the tests' 36 * 3 counts come from this.
            foreach (int i in t) v.AddRange(p[i]);
            return v.ToArray();
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so a fresh status strip is registered before
        /// every test in this class.
        /// </summary>
        public EngineJobTests()
        {
            // the main window hands the loader's progress reports to its status strip
            HyStatusManager.GetInstance().RegisterStatusComponent(new Ralrabex.UIs.UIComponents.HyStatusStrip());
        }

        static string WriteStl(float[] v, bool binary)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".stl");
            if (binary)
            {
                using (BinaryWriter w = new BinaryWriter(File.Create(file)))
                {
                    // Binary STL layout: an 80-byte header (all zero here), then the triangle
                    // count, 108 / 9 = 12 for one box.
                    w.Write(new byte[80]);
                    w.Write((uint)(v.Length / 9));
                    for (int i = 0; i < v.Length; i += 9)
                    {
                        // A zero normal for each facet, then its nine vertex floats and a two-byte
                        // attribute count, 50 bytes per record.
                        w.Write(0f); w.Write(0f); w.Write(0f);
                        for (int k = 0; k < 9; k++) w.Write(v[i + k]);
                        w.Write((ushort)0);
                    }
                }
            }
            else
            {
                // The ASCII form writes its numbers with InvariantCulture, so a decimal point
                // stays a dot in every locale.
                StringBuilder sb = new StringBuilder("solid box\n");
                for (int i = 0; i < v.Length; i += 9)
                {
                    sb.Append(" facet normal 0 0 0\n  outer loop\n");
                    for (int k = 0; k < 9; k += 3)
                        sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "   vertex {0} {1} {2}\n", v[i + k], v[i + k + 1], v[i + k + 2]);
                    sb.Append("  endloop\n endfacet\n");
                }
                File.WriteAllText(file, sb.Append("endsolid box\n").ToString());
            }
            return file;
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void StlLoadsIntoAModelThatLandsOnTheBed(bool binary)
        {
            // A box 10 wide in x, 20 in y and 20 in z, starting at z = 5 so the landing on the bed
            // can be seen.
            string file = WriteStl(Box(10, 10, 5, 20, 30, 25), binary);
            List<SimpleMesh> meshes;
            // Without the separate flag that the SeparateSplitsDisjointParts test passes, the file
            // is expected to come back as one mesh.
            Assert.Equal(1, ModelLoader.LoadModelPartly(file, out meshes));
            Hy3DPrintModel model = new Hy3DPrintModel(null, "unknown_printModel", 0);
            // After SetModel the assertions expect zMin at 0 with the size unchanged: the box from
            // z 5 to 25 ends up standing on z 0.
            model.SetModel(meshes[0], file, new RHVector3(), -1);

            Assert.Equal(0, model.BBox.zMin, 4);
            Assert.Equal(new RHVector3(10, 20, 20), model.BBox.Size);
            model.MoveCenter(100, 50);
            Assert.Equal(100, model.BBox.Center.X, 4);
            Assert.Equal(50, model.BBox.Center.Y, 4);
            // The count is of floats, not points: 12 triangles × 3 corners × 3 coordinates = 108.
            Assert.Equal(36 * 3, model.GetVerticesCount());
        }

        [Fact]
        public void ObjVerticesWithAWeightAfterZKeepTheirHeight()
        {
            // each vertex line carries the optional w after x y z, as OBJ allows
            float[] v = Box(10, 10, 5, 20, 30, 25);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < v.Length; i += 3)
                sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "v {0} {1} {2} 1.0\n", v[i], v[i + 1], v[i + 2]);
            // OBJ indices start at 1; each face takes three consecutive vertex lines, so 108
            // floats give 36 lines and 12 faces.
            for (int i = 1; i <= v.Length / 3; i += 3)
                sb.AppendFormat("f {0} {1} {2}\n", i, i + 1, i + 2);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".obj");
            File.WriteAllText(file, sb.ToString());
            List<SimpleMesh> meshes;
            Assert.Equal(1, ModelLoader.LoadModelPartly(file, out meshes));
            // No SetModel here, so the mesh keeps the file's heights: 5 and 25 show the trailing
            // 1.0 was not read as z.
            Assert.Equal(5, meshes[0].mBoundary.zMin, 4);
            Assert.Equal(25, meshes[0].mBoundary.zMax, 4);
            File.Delete(file);
        }

        [Fact]
        public void RotationAndScaleFollowTheRsMatrixAndMirrorKeepsSize()
        {
            SimpleMesh mesh = new SimpleMesh();
            mesh.vertices.AddRange(Box(0, 0, 0, 10, 20, 30));
            Hy3DPrintModel model = new Hy3DPrintModel(null, "m", 0);
            model.SetModel(mesh, "m.stl", new RHVector3(), -1);

            // With OpenTK's row vectors the rotation applies first, then the doubling; width 10 on
            // x turns onto y and becomes 20.
            model.MultRSMatrix(Matrix4.CreateRotationZ((float)Math.PI / 2) * Matrix4.Scale(2));
            model.FinishTransform();
            Assert.Equal(40, model.BBox.Size.X, 3);   // depth 20, turned onto X, doubled
            Assert.Equal(20, model.BBox.Size.Y, 3);
            Assert.Equal(0, model.BBox.zMin, 3);

            // The mirrored copy must own its mesh, so a later change to one model's vertices
            // leaves the other's alone.
            Hy3DPrintModel mirrored = model.CopyPrintModel(AXIS.X);
            Assert.Equal(model.BBox.Size, mirrored.BBox.Size);
            Assert.NotSame(model.Mesh, mirrored.Mesh);
        }

        static ManipulatorInst GroupMemberAt(float x)
        {
            // one model of a group whose centre is the origin, as the manipulator takes it
            SimpleMesh mesh = new SimpleMesh();
            mesh.vertices.AddRange(Box(0, 0, 0, 10, 10, 10));
            Hy3DPrintModel model = new Hy3DPrintModel(null, "m", 0);
            model.SetModel(mesh, "m.stl", new RHVector3(), -1);
            model.Position.Set(x, 0, 0);
            ManipulatorInst inst = new ManipulatorInst(null, model);
            // The origin given here is the centre that the later rotation and scale work about.
            inst.CalcOffset(new RHVector3(0, 0, 0));
            return inst;
        }

        [Fact]
        public void SetRotationTurnsTheModelToTheAngleGiven()
        {
            ManipulatorInst inst = GroupMemberAt(10);
            // SetRotation takes the angle itself, so the result reads back as exactly 30 degrees.
            inst.SetRotation(AXIS.Z, 30, false, false);
            Assert.Equal(30, inst.Rotation.Z, 3);
        }

        [Fact]
        public void AGroupRotationDraggedInStepsKeepsTheModelOnItsCircle()
        {
            // a drag hands each frame's step on: two quarter turns take (10,0,0) to (-10,0,0)
            ManipulatorInst inst = GroupMemberAt(10);
            inst.AddRotation(AXIS.Z, 90, true, false);
            inst.AddRotation(AXIS.Z, 90, true, false);
            // cos 180° = -1 takes x from 10 to -10; float trig leaves y only near 0, hence the
            // three-place tolerance.
            Assert.Equal(-10, inst.GetPosition().X, 3);
            Assert.Equal(0, inst.GetPosition().Y, 3);
        }

        [Fact]
        public void AGroupScaleMovesTheModelAwayFromTheCentreOnEveryUpdate()
        {
            // doubled about the group's centre, (10,0,0) goes to (20,0,0), update after update
            ManipulatorInst inst = GroupMemberAt(10);
            // The step (1,1,1) gives a factor of 2: offset 10 becomes 20. The second identical
            // call is expected to stay at 20, not reach 40.
            inst.AddScale(AXIS.XYZ, new RHVector3(1, 1, 1), true, false);
            Assert.Equal(20, inst.GetPosition().X, 3);
            inst.AddScale(AXIS.XYZ, new RHVector3(1, 1, 1), true, false);
            Assert.Equal(20, inst.GetPosition().X, 3);
        }

        [Fact]
        public void AViewWhoseControlIsDisposedNoLongerHearsModeChanges()
        {
            // the control's Windows Forms part alone (its GL part can't be made beside the test host)
            Hy3DControl control = (Hy3DControl)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Hy3DControl));
            // Running UserControl's constructor on the uninitialized object sets up the Forms
            // base, so Dispose can run on it.
            typeof(System.Windows.Forms.UserControl).GetConstructor(Type.EmptyTypes).Invoke(control, null);
            Hy3DView view = new Hy3DView(control);
            control.Dispose();
            // With no handlers OnModeChange is null, and the empty array makes the check pass in
            // that case.
            Assert.DoesNotContain(HyModeManager.GetInstance().OnModeChange?.GetInvocationList() ?? new Delegate[0], d => ReferenceEquals(d.Target, view));
        }

        [Fact]
        public void SeparateSplitsDisjointParts()
        {
            // Two unit cubes, the second from x 5 to 6, with a gap of 4 between them.
            List<float> two = new List<float>(Box(0, 0, 0, 1, 1, 1));
            two.AddRange(Box(5, 0, 0, 6, 1, 1));
            List<SimpleMesh> parts;
            // The trailing true asks the loader to split the file into its disjoint parts; the
            // second part is expected to start at x = 5.
            Assert.Equal(1, ModelLoader.LoadModelPartly(WriteStl(two.ToArray(), true), out parts, true));
            Assert.Equal(2, parts.Count);
            Assert.Equal(5, parts[1].mBoundary.xMin, 4);
        }

        [Fact]
        public void MergedVerticesLeaveHiddenChildrenOutAndGrowTheArray()
        {
            SimpleMesh mesh = new SimpleMesh();
            mesh.vertices.AddRange(Box(0, 0, 0, 10, 10, 10));
            Hy3DPrintModel model = new Hy3DPrintModel(null, "m", 0);
            model.SetModel(mesh, "m.stl", new RHVector3(), -1);
            // The spacer's mesh is two points, (0,0,0) and (0,0,-2), so the count grows by 6
            // floats to 114.
            Hy3DPrintModel spacer = new Hy3DPrintModel(null, "RAFT_SPACER", 0);
            spacer.Mesh.SetVertices(new float[] { 0, 0, 0, 0, 0, -2 });
            model.AddChild(spacer);
            Assert.Equal(36 * 3 + 6, model.GetVerticesCount());

            // a pedestal hides itself and the raft spacers while it takes the model's shape
            spacer.Visible = false;
            // An empty array passed by ref; the call has to grow it to hold the visible vertices.
            float[] v = new float[0];
            Assert.Equal(36 * 3, model.GetTransformedVertices(ref v, 0, new RHVector3(), Matrix4.Identity));
            Assert.Equal(model.GetVerticesCount(), v.Length);
            // The second point written is corner 2 of the first triangle (0,2,1), which is
            // (10,10,0) for this box.
            Assert.Equal(new[] { 10f, 10f, 0f }, new[] { v[3], v[4], v[5] });   // in world space again
        }

        [Fact]
        public void AModelTakenUnderAnotherKeepsItsChildrenWhereTheyStand()
        {
            // as the support editor takes a model's supports under its merged model: the
            // model's own move is baked into its children too
            Hy3DPrintModel model = new Hy3DPrintModel(null, "m", 0);
            model.Mesh.SetVertices(new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 });
            Hy3DPrintModel child = new Hy3DPrintModel(null, "c", 0);
            child.Mesh.SetVertices(new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 });
            model.AddChild(child);
            model.Position.Set(10, 5, 0);

            // With an identity target matrix, only the model's position (10,5,0) moves the
            // vertices, so (0,0,0) becomes (10,5,0) in both meshes.
            model.TransformToTargetChild(new Hy3DPrintModel(null, "merged", 0), Matrix4.Identity);
            float[] v = child.Mesh.GetVertices();
            Assert.Equal(new[] { 10f, 5f, 0f }, new[] { v[0], v[1], v[2] });
            Assert.Equal(new[] { 10f, 5f, 0f }, new[] { model.Mesh.GetVertices()[0], model.Mesh.GetVertices()[1], model.Mesh.GetVertices()[2] });
        }

        [Fact]
        public void FaceNormalsExpandAnIndexedMeshWithItsColoursAndTextureCoordinates()
        {
            // a square of two triangles on four shared corners, each corner its own colour and u
            Hy3DOgl mesh = new Hy3DOgl();
            mesh.SetVertices(new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0 });
            // Four floats per corner, with red holding the corner's number (0 to 3); the texture u
            // does the same in texture-coordinate pairs.
            mesh.SetColors(new float[] { 0, 0, 0, 1, 1, 0, 0, 1, 2, 0, 0, 1, 3, 0, 0, 1 });
            mesh.SetTexCoords(new float[] { 0, 0, 1, 0, 2, 0, 3, 0 });
            mesh.SetIndices(new uint[] { 0, 1, 2, 0, 2, 3 });
            // MakeNormal expands the six indices into six vertices, so colours grow to 6 × 4 and
            // index 3 shows up again as the sixth vertex.
            mesh.MakeNormal();

            Assert.Equal(6 * 4, mesh.GetColors().Length);
            Assert.Equal(3f, mesh.GetColors()[5 * 4]);      // the sixth vertex is corner 3
            Assert.Equal(3f, mesh.GetTexCoords()[5 * 2]);
        }

        [Fact]
        public void ABoxFaceIsColouredWhereAPickFindsIt()
        {
            // each face is coloured on the two triangles that a pick reads as that face
            Hy3DBox box = new Hy3DBox(null, "box");
            // The loop relies on Front to Bottom being consecutive values of BoxFace.
            for (BoxFace face = BoxFace.Front; face <= BoxFace.Bottom; face++)
            {
                box.Mesh.ClearAllFaceColor(new Hy3DColor(0f, 0f, 0f, 1f));
                box.SetFaceColor(face, new Hy3DColor(1f, 0f, 0f, 1f));
                // Each of the 12 triangles must be red exactly when FindFace maps it to the face
                // just coloured.
                for (uint i = 0; i < 12; i++)
                    Assert.Equal(box.FindFace(i) == face, box.Mesh.GetSpecificFaceColor(i).R == 1f);
            }
        }

        [Fact]
        public void GCodeAnalyzerFollowsLayersAndExtrusion()
        {
            GCodeAnalyzer a = new GCodeAnalyzer();
            List<int> layers = new List<int>();
            List<SegmentType> types = new List<SegmentType>();
            a.Move += (line, from, to, e, speed, type, ext, layer) => { layers.Add(layer); types.Add(type); };
            // G90 makes XYZ absolute and M83 makes E relative. Z0.2 with no E is travel, X10 E1 is
            // outer wall, E-0.5 alone is a retraction, G0 is travel, and after G91 the move X5 is
            // relative.
            a.Analyze(new[] { "G90", "M83", ";LAYER:0", ";TYPE:WALL-OUTER", "G1 Z0.2 F600", "G1 X10 E1 F1200",
                              "G1 E-0.5", ";LAYER:1", "G0 Z0.4", "G91", "G1 X5 E0.5" });
            Assert.Equal(2, a.LayerCount);
            Assert.Equal(1f, a.FilamentUsed, 4);   // relative E: 1 - 0.5 + 0.5; the retracted filament is pushed out again, not used twice
            Assert.Equal(new[] { SegmentType.TRAVEL, SegmentType.OUTERWALL, SegmentType.RETRACTION, SegmentType.TRAVEL, SegmentType.OUTERWALL }, types.ToArray());
            // The absolute 10, then +5 once G91 makes XYZ relative.
            Assert.Equal(15f, a.Position.X, 4);
        }

        [Fact]
        public void ASingleExtruderDeviceSlicesWithItsOneExtruder()
        {
            // the shipped device has one extruder; the view works out the extruders in use (as it
            // draws the models) from the start's state, none in use
            HyPrintSetting ps = HyOptionManager.GetInstance().PrintSetting;
            // Both extruder flags are cleared on the shared setting object and are not restored
            // afterwards.
            ps.LeftExtruder = ps.RightExtruder = false;
            Assert.False(new Hy3DView(null).ReadyToDualExtruder());
            Assert.Equal(HyExtruderUseState.STATE_T1, HyOptionManager.GetInstance().GetExtruderUseState());
        }

        [Fact]
        public void RectPackerFitsOrRefuses()
        {
            // The packer starts at 1 × 1 and may grow up to the 100 × 100 passed with each add.
            RectPacker packer = new RectPacker(1, 1);
            Assert.True(packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, 60, 40, "a"), 100, 100));
            // a and b side by side need exactly 60 + 40 = 100 in width, which is why w ends at
            // 100.
            Assert.True(packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, 40, 40, "b"), 100, 100));
            // A 70 × 70 rectangle can no longer fit beside a and b within 100 × 100, so it is
            // refused.
            Assert.False(packer.addAtEmptySpotAutoGrow(new PackerRect(0, 0, 70, 70, "c"), 100, 100));
            Assert.False(packer.vRects[0].Overlaps(packer.vRects[1]));
            Assert.Equal(100, packer.w);
        }
    }
}
