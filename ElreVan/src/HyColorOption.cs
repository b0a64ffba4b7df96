/*
 * Holds process-wide, changeable colours for mesh faces, lighting and material, and maps negative
 * mesh colour codes to a display colour. Each colour is kept as a packed ARGB int in a static
 * field, and its property converts it to and from Color, so a setter changes the value every later
 * reader sees. GetColorFromTable is the lookup: some codes read the stored face or outside colour,
 * others return fixed red, and any code not listed falls back to Wheat.
 */
using System;
using System.Drawing;
using System.Linq;
using Ralrabex.Engine3D.Model3D;

namespace ElreVan
{
    public static class HyColorOption
    {
        /// <summary>
        /// These are initial values only; the properties below read and replace them, so they apply
        /// until a setter runs.
        /// </summary>
        private static int m_Color_SelectedFace = Color.FromArgb(255, 0, 128, 0).ToArgb();
        private static int m_Color_Face = Color.FromArgb(255, 34, 139, 34).ToArgb();
        private static int m_Color_ErrorFace = Color.FromArgb(255, 255, 0, 0).ToArgb();
        private static int m_Color_Outside = Color.FromArgb(255, 253, 236, 32).ToArgb();

        private static int m_Light_Ambient = Color.FromArgb(255, 0, 0, 0).ToArgb();
        private static int m_Light_Diffuse = Color.FromArgb(255, 128, 128, 128).ToArgb();
        private static int m_Light_Specular = Color.FromArgb(255, 192, 192, 192).ToArgb();

        private static int m_Material_Ambient = Color.FromArgb(255, 0, 0, 0).ToArgb();
        private static int m_Material_Diffuse = Color.FromArgb(255, 128, 128, 128).ToArgb();
        private static int m_Material_Specular = Color.FromArgb(255, 192, 192, 192).ToArgb();

        private static int m_Color_BackFace = Color.FromArgb(255, 170, 0, 120).ToArgb();

        /// <summary>
        /// These are distinct values from -1 to -10, used as case labels in GetColorFromTable.
        /// Giving two of them the same value would not compile there, because switch case labels
        /// must be unique.
        /// </summary>
        public const int MESHCOLOR_FRONTBACK = -1;
        public const int MESHCOLOR_ERRORFACE = -2;
        public const int MESHCOLOR_ERROREDGE = -3; // Red
        public const int MESHCOLOR_OUTSIDE = -4; // Yellow
        public const int MESHCOLOR_EDGE_LOOP = -5; // Red
        public const int MESHCOLOR_CUT_EDGE = -6; // Red
        public const int MESHCOLOR_NORMAL = -7;
        public const int MESHCOLOR_EDGE = -8; // Red
        public const int MESHCOLOR_BACK = -9;
        public const int MESHCOLOR_FRONTBACK_HIGHLIGHT = -10;

        /// <summary>
        /// The getter builds a new Color from the packed int on every read, and the setter stores
        /// value.ToArgb(), so alpha is kept along with RGB.
        /// </summary>
        public static Color Color_SelectedFace
        {
            get
            {
                return Color.FromArgb(m_Color_SelectedFace);
            }
            set
            {
                m_Color_SelectedFace = value.ToArgb();
            }
        }

        public static Color Color_Face
        {
            get
            {
                return Color.FromArgb(m_Color_Face);
            }
            set
            {
                m_Color_Face = value.ToArgb();
            }
        }

        public static Color Color_ErrorFace
        {
            get
            {
                return Color.FromArgb(m_Color_ErrorFace);
            }
            set
            {
                m_Color_ErrorFace = value.ToArgb();
            }
        }

        public static Color Color_Outside
        {
            get
            {
                return Color.FromArgb(m_Color_Outside);
            }
            set
            {
                m_Color_Outside = value.ToArgb();
            }
        }

        public static Color Light_Ambient
        {
            get
            {
                return Color.FromArgb(m_Light_Ambient);
            }
            set
            {
                m_Light_Ambient = value.ToArgb();
            }
        }

        public static Color Light_Diffuse
        {
            get
            {
                return Color.FromArgb(m_Light_Diffuse);
            }
            set
            {
                m_Light_Diffuse = value.ToArgb();
            }
        }

        public static Color Light_Specular
        {
            get
            {
                return Color.FromArgb(m_Light_Specular);
            }
            set
            {
                m_Light_Specular = value.ToArgb();
            }
        }

        public static Color Material_Ambient
        {
            get
            {
                return Color.FromArgb(m_Material_Ambient);
            }
            set
            {
                m_Material_Ambient = value.ToArgb();
            }
        }

        public static Color Material_Diffuse
        {
            get
            {
                return Color.FromArgb(m_Material_Diffuse);
            }
            set
            {
                m_Material_Diffuse = value.ToArgb();
            }
        }

        public static Color Material_Specular
        {
            get
            {
                return Color.FromArgb(m_Material_Specular);
            }
            set
            {
                m_Material_Specular = value.ToArgb();
            }
        }

        public static Color Color_BackFace
        {
            get
            {
                return Color.FromArgb(m_Color_BackFace);
            }
            set
            {
                m_Color_BackFace = value.ToArgb();
            }
        }

        /// <summary>
        /// The result is chosen from type alone. Codes outside the listed cases, including any
        /// positive value, return Color.Wheat.
        /// </summary>
        public static Color GetColorFromTable(int type, bool selected)
        {
            switch (type)
            {
                case MESHCOLOR_FRONTBACK: return Color_Face;
                // Brightens the face colour by 40 per channel, capped at 255 so Color.FromArgb
                // gets a legal value. The default (34, 139, 34) becomes (74, 179, 74), and a
                // channel at 230 stops at 255; alpha is kept.
                case MESHCOLOR_FRONTBACK_HIGHLIGHT:
                    {
                        Color face = Color_Face;
                        int zoom = 40;
                        return Color.FromArgb(face.A, Math.Min(face.R + zoom, 255), Math.Min(face.G + zoom, 255), Math.Min(face.B + zoom, 255));
                    }
                // OUTSIDE and ERRORFACE fall through to one branch, and both return the stored
                // outside colour, not Color_ErrorFace.
                case MESHCOLOR_OUTSIDE:
                case MESHCOLOR_ERRORFACE: return Color_Outside;
                // BACK returns fixed red rather than the stored Color_BackFace, so changing that
                // property does not change this code's colour.
                case MESHCOLOR_BACK: return Color.Red;
                case MESHCOLOR_ERROREDGE: return Color.Red;
                case MESHCOLOR_EDGE_LOOP: return Color.Red;
                case MESHCOLOR_CUT_EDGE: return Color.Red;
                // NORMAL gives the same stored face colour as FRONTBACK.
                case MESHCOLOR_NORMAL: return Color_Face;
                case MESHCOLOR_EDGE: return Color.Red;
            }

            return Color.Wheat;
        }
    }
}
