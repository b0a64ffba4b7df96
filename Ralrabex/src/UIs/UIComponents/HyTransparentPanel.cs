/*
 * Makes a panel that skips background painting and sets the WS_EX_TRANSPARENT extended style, so
 * content behind it shows through.
 */
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    class HyTransparentPanel : Panel
    {
        
        public HyTransparentPanel()
            : base()
        {
        }

        public HyTransparentPanel(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20 is WS_EX_TRANSPARENT; OR-ing keeps the base class's existing extended
                // styles.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //do nothing
        }

    }
}
