/*
 * Loads the bundled Open Sans TTF files into one private font collection and hands out font
 * families from it by name. The collection is held by a single lazily created instance. Lookups
 * first search the loaded families, then fall back to the first loaded family, and use the system
 * family Gulim when nothing has been loaded. Each private family is passed through Usable before
 * it is returned, so callers may get the installed family of the same name instead.
 */
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Velvovik.WinFormsUI.Profile;

namespace Ralrabex.UICore
{
    public class HyFontManager
    {
        /// <summary>
        /// Created on the first GetInstance call and kept for the life of the process, so every
        /// caller shares the one collection that Init fills.
        /// </summary>
        private static HyFontManager m_Instance = null;
        private PrivateFontCollection m_PrivateFonts;

        /// <summary>The family name of the OpenSans-Light face.</summary>
        public const string OPEN_SANS_LIGHT = "Open Sans Light";

        public static HyFontManager GetInstance()
        {
            if (HyFontManager.m_Instance == null)
            {
                HyFontManager.m_Instance = new HyFontManager();
            }
            return HyFontManager.m_Instance;
        }

        private HyFontManager()
        {
            this.m_PrivateFonts = new PrivateFontCollection();
        }

        public void Init()
        {
            // Init must run before the lookup methods can return an Open Sans family; until then
            // Families is empty and they return Gulim. Each AddFontFile call throws if its file is
            // absent, which leaves only the earlier files loaded.
            string strResourceFontPath = System.IO.Path.Combine(Application.StartupPath, @HyMiretoConstant.RESOURCE_FONT_DIR);
            string strFontPath = "";
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-Bold.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-BoldItalic.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-ExtraBold.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-ExtraBoldItalic.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-Italic.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-Light.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-LightItalic.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-Regular.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-Semibold.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
            strFontPath = Path.Combine(strResourceFontPath, "OpenSans-SemiboldItalic.ttf");
            this.m_PrivateFonts.AddFontFile(strFontPath);
        }

        /// <summary>
        /// Mono's GDI+ (libgdiplus) loads a private collection's faces but can't draw with them;
        /// there the installed family of the same name is used.
        /// </summary>
        private static System.Drawing.FontFamily Usable(System.Drawing.FontFamily oFamily)
        {
            try
            {
                // The 10-point font is built only to test whether GDI+ can measure the face; a
                // zero height means it can't be drawn with, so the installed family of the same
                // name is used instead.
                using (System.Drawing.Font oFont = new System.Drawing.Font(oFamily, 10))
                {
                    return oFont.Height > 0 ? oFamily : new System.Drawing.FontFamily(oFamily.Name);
                }
            }
            catch (System.ArgumentException)
            {
                return new System.Drawing.FontFamily(oFamily.Name);
            }
        }

        internal System.Drawing.FontFamily GetFontFamily()
        {
            // Families[0] is whichever family the collection lists first, which is not necessarily
            // Regular.
            if (this.m_PrivateFonts.Families.Length > 0)
            {
                return Usable(this.m_PrivateFonts.Families[0]);
            }
            else
            {
                return new System.Drawing.FontFamily("Gulim");
            }
        }

        internal System.Drawing.FontFamily GetFontFamilyByFontName(string strFontName)
        {
            if (this.m_PrivateFonts.Families.Length > 0)
            {
                foreach (System.Drawing.FontFamily item in this.m_PrivateFonts.Families)
                {
                    // The match is exact and case-sensitive: passing OPEN_SANS_LIGHT finds the
                    // family named "Open Sans Light", while an unmatched name falls through to the
                    // first family.
                    if (item.Name == strFontName)
                    {
                        return Usable(item);
                    }
                }
                return Usable(this.m_PrivateFonts.Families[0]);
            }
            else
            {
                return new System.Drawing.FontFamily("Gulim");
            }
        }
    }
}
