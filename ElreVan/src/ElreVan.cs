/*
 * Makes thumbnails for .stl files. GetThumbnailImage takes the stream selected by the shell, or
 * one set through GetThumbnailImage_Test. It loads a model from that stream into a render form
 * that is built for the call and kept out of the taskbar. It captures the model's image and passes
 * it to GalleDex.GetScaledBitmapWithLetterBox with a square target size and m_BackColor. Each
 * model and form call sits inside a lock on mObj. Each failure path returns a new blank
 * width-by-width bitmap.
 */
using Ralrabex.Engine3D.Model3D;
using SharpShell.Attributes;
using SharpShell.SharpThumbnailHandler;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace ElreVan
{
    [ComVisible(true)]
    [COMServerAssociation(AssociationType.ClassOfExtension, ".stl")]
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
    public class ElreVan : SharpThumbnailHandler
    {
        public HyFrmGL_Render m_RenderForm;
        /// <summary>
        /// Once set, this stream replaces SelectedItemStream on every later call on this instance,
        /// because nothing clears it.
        /// </summary>
        System.IO.Stream m_TestStream;

        public ElreVan()
        {
        }

        private void Application_ThreadException(Object sender, ThreadExceptionEventArgs e)
        {
            MessageBox.Show("TE" + e.Exception.ToString());
        }

        void currentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            MessageBox.Show("UN" + e.ToString());
        }

        /// <summary>
        /// A null stream keeps any test stream set by an earlier call.
        /// </summary>
        public Bitmap GetThumbnailImage_Test(uint width, Stream stream = null)
        {
            if (stream != null)
            {
                m_TestStream = stream;
            }
            return GetThumbnailImage(width);
        }

        protected override Bitmap GetThumbnailImage(uint width)
        {
            Stream stream;
            if(m_TestStream != null)
            {
                stream = m_TestStream;
            }
            else
            {
                // Get the selected item stream
                stream = base.SelectedItemStream;
            }
            // An unreadable stream returns a blank square before any form is created.
            if (!stream.CanRead)
            {
                return new Bitmap((int)width, (int)width);
            }
            stream.Seek(0, SeekOrigin.End);
            // Ends at offset 0, so the reader starts from the first byte.
            stream.Seek(0, SeekOrigin.Begin);

            Image captured_image = null;
            Bitmap re_image = null;

            try
            {
                m_RenderForm = new HyFrmGL_Render();

                m_RenderForm.SetVisible(false);
                m_RenderForm.ShowInTaskbar = false;
                m_RenderForm.Show();

                // Disposing the reader also closes the underlying stream.
                using (System.IO.StreamReader streamReader = new System.IO.StreamReader(stream))
                {
                    var model = new Hy3DPrintModel(m_RenderForm, "unknown_printModel", 0);

                    int loadResult = 0;

                    //  다른 렌더스레드와 겹치는것을 막기위한 조치(OPENGL ThreadSafety 문제)
                    lock (m_RenderForm.mObj)
                    {
                        loadResult = model.Load(streamReader);
                        // Any load result other than 1 counts as failure. The early return still
                        // runs the finally block, so the form is closed.
                        if (loadResult != 1)
                        {
                            return new Bitmap((int)width, (int)width);
                        }
                    }

                    // If there is no 3D view, nothing is captured and the blank square is
                    // returned.
                    if (m_RenderForm.Get3DView() != null)
                    {
                        //  다른 렌더스레드와 겹치는것을 막기위한 조치(OPENGL ThreadSafety 문제)
                        lock (m_RenderForm.mObj)
                        {
                            m_RenderForm.Get3DView().AddModel(model);
                        }
                        lock (m_RenderForm.mObj)
                        {
                            m_RenderForm.AddLights();
                        }

                        if (loadResult == 1 && model != null)
                        {
                            //  다른 렌더스레드와 겹치는것을 막기위한 조치(OPENGL ThreadSafety 문제)
                            lock (m_RenderForm.mObj)
                            {
                                // The captured image is cloned while the lock is still held.
                                captured_image = (Bitmap)model.CaptureMyLook().Clone();
                            }
                        }
                    }
                }

                // The width is used for both dimensions, so the thumbnail is always square.
                if (captured_image != null)
                {
                    Color backColor = m_BackColor;

                    re_image = GalleDex.GetScaledBitmapWithLetterBox(
                        captured_image,
                        (int)width, (int)width,
                        backColor);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are shown and logged. The method then goes on to return a blank
                // square.
                MessageBox.Show(ex.Message);
                base.LogError(ex.Message);
            }
            finally
            {
                // This also runs after the early return on a failed load.
                if (m_RenderForm != null)
                {
                    m_RenderForm.Close();
                    m_RenderForm.Dispose();
                }
            }

            if (re_image != null)
            {
                return re_image;
            }
            else
            {
                return new Bitmap((int)width, (int)width);
            }
        }

        /// <summary>
        /// Opaque dark gray, with RGB 40, 40, 41.
        /// </summary>
        private Color m_BackColor = Color.FromArgb(255, 40, 40, 41);
    }
}
