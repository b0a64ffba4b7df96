using OpenTK;
using OpenTK.Graphics;
using System.Drawing;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// OpenGL Control with enhanced Keyboard support.
    /// </summary>
    public class HyOpenGL : GLControl
    {
        public HyOpenGL(GraphicsMode graphicsMode)
            : base(graphicsMode)
        {
        }

        // OpenTK's debug build (the one Debian ships) turns every GL error into an exception, which
        // under Mono closes the application's forms; the release build the code was written for
        // leaves GL errors unchecked, so checking is switched off for each new context.
        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            Context.ErrorChecking = false;
        }

        // For when we want keyboard events.
        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true sends these keys to KeyDown instead of letting them move focus.
            switch (keyData)
            {
                case Keys.Left:
                case Keys.Up:
                case Keys.Right:
                case Keys.Down: return true;
                // Each flag set below adds up to Shift plus an arrow key. For example,
                // LButton|MButton|Space is 0x25, the value of Left, so these lines cover
                // Shift+Left, Up, Right and Down.
                case Keys.LButton | Keys.MButton | Keys.Space | Keys.Shift: return true;
                case Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift: return true;
                case Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift: return true;
                case Keys.Back | Keys.Space | Keys.Shift: return true;
                default: return base.IsInputKey(keyData);
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyOpenGL
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.Name = "HyOpenGL";
            this.ResumeLayout(false);
        }
    }
}
