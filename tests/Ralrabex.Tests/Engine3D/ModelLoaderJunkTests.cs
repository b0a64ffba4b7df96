using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.UICore;
using Xunit;

namespace Ralrabex.Tests.Engine3D
{
    public class ModelLoaderJunkTests
    {
        [Fact]
        public void ATextFileNamedStlIsNoModel()
        {
            // 397 bytes of text, read as a binary .stl: its "triangle count" runs past the file's end
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".stl");
            File.WriteAllText(file, string.Concat(Enumerable.Repeat("A plain note, not a model.\n", 15)).Substring(0, 397));
            // the loader's failure message goes to the main window (posted to it from the loader's thread)
            var window = new RalraBexMainWindow();
            try
            {
                Assert.NotEqual(IntPtr.Zero, window.Handle);
                List<SimpleMesh> meshes = null;
                int result = Task.Run(() => ModelLoader.LoadModelPartly(file, out meshes)).Result;
                Assert.Equal(-1, result);
                Assert.Empty(meshes);
            }
            finally
            {
                foreach (string name in new[] { "frmRalraBexMainWindow", "frmModelView", "frmModelList", "HyToolStrip", "frmLayerControl" })
                    HyFormEditorManager.GetInstance().UnregisterEditor(name);
                window.Dispose();
                File.Delete(file);
            }
        }
    }
}
