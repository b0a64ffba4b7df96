namespace Ralrabex.Engine3D.Model3D
{
    /// <summary>
    /// Color with alpha (R,G,B,A)
    /// </summary>
    public class Hy3DColor
    {
        /// <summary>
        /// Components are floats, nominally 0 to 1. Byte input is divided by 255, so 128 becomes
        /// about 0.502.
        /// </summary>
        private float mRed;
        private float mGreen;
        private float mBlue;
        private float mAlpha = 1.0f;

        /// <summary>
        /// With no arguments the colour is opaque black.
        /// </summary>
        public Hy3DColor(float r = 0, float g = 0, float b = 0, float a = 1.0f)
        {
            Set(r, g, b, a);
        }

        public Hy3DColor(byte r, byte g, byte b, byte a)
        {
            Set(r, g, b, a);
        }

        public Hy3DColor(Hy3DColor color)
        {
            Set(color);
        }

        public Hy3DColor(System.Drawing.Color color)
        {
            Set(color);
        }

        /// <summary>
        /// Set color
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param>
        /// <param name="b"></param>
        /// <param name="a"></param>
        public void Set(float r, float g, float b, float a)
        {
            R = r; G = g; B = b; A = a;
        }

        /// <summary>
        /// Set color
        /// </summary>
        /// <param name="r"></param>
        /// <param name="g"></param> 
        /// <param name="b"></param>
        /// <param name="a"></param>
        public void Set(byte r, byte g, byte b, byte a)
        {
            // 255 maps to 1.0 and 0 maps to 0.
            Set(r / 255.0f, g / 255.0f, b / 255.0f, a / 255.0f);
        }

        /// <summary>
        /// Set color
        /// </summary>
        /// <param name="color"></param>
        public void Set(Hy3DColor color)
        {
            Set(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Set color
        /// </summary>
        /// <param name="color"></param>
        public void Set(System.Drawing.Color color)
        {
            // System.Drawing.Color channels are bytes, so this resolves to the byte overload and
            // is scaled to 0..1.
            Set(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Gets as a color
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Color AsColor()
        {
            // FromArgb takes alpha first. Casting truncates, so 0.5 becomes 127, not 128.
            // Components outside 0..1 give values outside 0..255, which FromArgb rejects with an
            // exception.
            return System.Drawing.Color.FromArgb((int)(A * 255.0f), (int)(R * 255.0f), (int)(G * 255.0f), (int)(B * 255.0f));
        }

        /// <summary>
        /// The red component of the color.
        /// </summary>
        public float R
        {
            get { return mRed; }
            set { mRed = value; }
        }

        /// <summary>
        /// The green component of the color.
        /// </summary>
        public float G
        {
            get { return mGreen; }
            set { mGreen = value; }
        }

        /// <summary>
        /// The blue component of the color.
        /// </summary>
        public float B
        {
            get { return mBlue; }
            set { mBlue = value; }
        }

        /// <summary>
        /// The alpha component of the color.
        /// </summary>
        public float A
        {
            get { return mAlpha; }
            set { mAlpha = value; }
        }

        /// <summary>
        /// Returns the average of the three color channels.
        /// </summary>
        public float Intensity
        {
            // Unweighted mean with alpha ignored; (1, 0.5, 0) gives 0.5.
            get { return ((R + G + B) / 3); }
        }

        /// <summary>
        /// Returns black (0, 0, 0, 1).
        /// </summary>
        public static Hy3DColor Black
        {
            // Each named colour returns a new instance, so changing one never alters the preset.
            get { return new Hy3DColor(0.0f, 0.0f, 0.0f, 1.0f); }
        }

        /// <summary>
        /// Returns white (1, 1, 1, 1).
        /// </summary>
        public static Hy3DColor White
        {
            get { return new Hy3DColor(1.0f, 1.0f, 1.0f, 1.0f); }
        }

        /// <summary>
        /// Returns gray (0.3f, 0.3f, 0.3f, 1).
        /// </summary>
        public static Hy3DColor Gray
        {
            get { return new Hy3DColor(0.3f, 0.3f, 0.3f, 1.0f); }
        }

        /// <summary>
        /// Returns red (1, 0, 0, 1).
        /// </summary>
        public static Hy3DColor Red
        {
            get { return new Hy3DColor(1.0f, 0.0f, 0.0f, 1.0f); }
        }

        /// <summary>
        /// Returns green (0, 1, 0, 1).
        /// </summary>
        public static Hy3DColor Green
        {
            get { return new Hy3DColor(0.0f, 1.0f, 0.0f, 1.0f); }
        }

        /// <summary>
        /// Returns blue (0, 0, 1, 1).
        /// </summary>
        public static Hy3DColor Blue
        {
            get { return new Hy3DColor(0.0f, 0.0f, 1.0f, 1.0f); }
        }

        /// <summary>
        /// Returns purple.
        /// </summary>
        public static Hy3DColor Purple
        {
            get { return new Hy3DColor(0.30f, 0.05f, 0.80f, 1.0f); }
        }

        /// <summary>
        /// Returns navy.
        /// </summary>
        public static Hy3DColor Navy
        {
            get { return new Hy3DColor(0.080f, 0.30f, 0.73f, 1.0f); }
        }

        /// <summary>
        /// Returns yellow (1, 1, 0, 1).
        /// </summary>
        public static Hy3DColor Yellow
        {
            get { return new Hy3DColor(1.0f, 1.0f, 0.0f, 1.0f); }
        }
    }
}
