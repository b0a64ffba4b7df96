/*
 * A toolbar button that draws a small colored dot in its bottom-right corner to show the
 * communication status held in SerialState. Setting SerialState stores the status and reports it
 * through OnPrepertyChanged. The dot's place and color are recomputed on each render, not when the
 * status is set.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Ralrabex.ThirdParty.Communication;

namespace Ralrabex.UICore
{
    internal class HyStatusButton : HyButtonEx
    {
        /// <summary>
        /// The dot is 10 by 10 pixels.
        /// </summary>
        private static int CIRCLE_SIZE = 10;

        /// <summary>
        /// Starts transparent, so no dot shows until a status with a color is rendered.
        /// </summary>
        private Color m_CircleColor = Color.Transparent;

        private RectangleF m_CirclePos;

        private HyComStatusType m_Status;

        internal HyStatusButton(HyToolBarManager oContext)
            : base(oContext)
        {
            m_Status = HyComStatusType.COM_STATUS_DISCONNECTED;
        }

        internal HyComStatusType SerialState
        {
            get
            {
                return m_Status;
            }
            set
            {
                // Compared before the overwrite; the notification is still sent when the value is
                // the same, with this flag false.
                bool bPropChanged = m_Status != value;

                m_Status = value;

                OnPrepertyChanged(
                    this,
                    "SerialState",
                    typeof(HyComStatusType),
                    value,
                    bPropChanged);
            }
        }

        /// <summary>
        /// Places the dot's bottom-right corner on the button's. For example, a button at (100, 20)
        /// sized 32 by 32 gives a dot at (122, 42). A status not listed keeps the previous color.
        /// </summary>
        private void UpdateStatus()
        {
            m_CirclePos = new RectangleF(
                Location.X + Size.Width - CIRCLE_SIZE,
                Location.Y + Size.Height - CIRCLE_SIZE,
                CIRCLE_SIZE,
                CIRCLE_SIZE);

            switch (m_Status)
            {
                default:
                    break;

                case HyComStatusType.COM_STATUS_DISCONNECTED:
                    m_CircleColor = Color.Transparent;
                    break;

                case HyComStatusType.COM_STATUS_CONNECTED:
                    m_CircleColor = Color.Blue;
                    break;

                case HyComStatusType.COM_STATUS_RECEIVE:
                    m_CircleColor = Color.Green;
                    break;

                case HyComStatusType.COM_STATUS_SEND:
                    m_CircleColor = Color.Yellow;
                    break;

                case HyComStatusType.COM_STATUS_ERROR:
                    m_CircleColor = Color.Red;
                    break;
            }
        }

        /// <summary>
        /// The Graphics wrapping the bitmap is disposed once drawing ends.
        /// </summary>
        public override void RenderNode(Bitmap oBitmap)
        {

            using (Graphics oGraphic = Graphics.FromImage(oBitmap))
            {
                RenderNode(oGraphic);
            }
        }

        /// <summary>
        /// The base button is drawn first so the dot lands on top. A disabled button still draws
        /// its base but shows no dot.
        /// </summary>
        public override void RenderNode(Graphics oGraphic)
        {
            if (Visible == false)
            {
                return;
            }

            base.RenderNode(oGraphic);

            UpdateStatus();

            if (Enable == false)
            {
                return;
            }

            using (Brush oBrush = new SolidBrush(m_CircleColor))
            {
                // Anti-aliasing is set on the caller's Graphics and stays set afterwards.
                oGraphic.SmoothingMode = SmoothingMode.AntiAlias;

                oGraphic.FillEllipse(oBrush, m_CirclePos);
            }
        }


    }
}
