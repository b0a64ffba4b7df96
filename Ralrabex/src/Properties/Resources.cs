/*
 * Hands out the program's images by name. Each one is a Bitmap created on first request, at the
 * size its property gives, and then kept in a shared dictionary, so every later request returns
 * that same object. Each property passes its own name as the key; most take the 32 by 32 default,
 * and some ask for 96 by 96, 64 by 24 or 600 by 400. Callers share the instance, so one that draws
 * on or disposes a returned bitmap changes it for all the others.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Ralrabex.Properties
{
    /// <summary>
    /// The program's images. Each is a blank placeholder bitmap of a sensible size, made once and
    /// kept.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Keyed by the name passed to Blank. Entries are never removed, so each image lives for
        /// the rest of the run.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> m_Images = new Dictionary<string, Bitmap>();

        /// <summary>
        /// The size counts only on the first call for a name: a later call with the same name and
        /// another size gets the bitmap that was made first.
        /// </summary>
        private static Bitmap Blank(string strName, int nWidth = 32, int nHeight = 32)
        {
            // The lock makes the look-up and the add one step. Two threads asking for a new name
            // at once therefore cannot both create it, and Add cannot throw on a key the other
            // thread has just added.
            lock (m_Images)
            {
                Bitmap oImage;
                if (!m_Images.TryGetValue(strName, out oImage))
                {
                    // The Bitmap constructor throws on a zero or negative size; every property
                    // here passes positive sizes.
                    oImage = new Bitmap(nWidth, nHeight);
                    m_Images.Add(strName, oImage);
                }
                return oImage;
            }
        }

        /// <summary>
        /// These sixteen device images, like device_icon below, are made 96 by 96.
        /// </summary>
        internal static Bitmap _3dp110f_f { get { return Blank("_3dp110f_f", 96, 96); } }
        internal static Bitmap _3dp110f_n { get { return Blank("_3dp110f_n", 96, 96); } }
        internal static Bitmap _3dp110f_p { get { return Blank("_3dp110f_p", 96, 96); } }
        internal static Bitmap _3dp110f_pf { get { return Blank("_3dp110f_pf", 96, 96); } }
        internal static Bitmap _3dp210f_f { get { return Blank("_3dp210f_f", 96, 96); } }
        internal static Bitmap _3dp210f_n { get { return Blank("_3dp210f_n", 96, 96); } }
        internal static Bitmap _3dp210f_p { get { return Blank("_3dp210f_p", 96, 96); } }
        internal static Bitmap _3dp210f_pf { get { return Blank("_3dp210f_pf", 96, 96); } }
        internal static Bitmap _3dp310f_f { get { return Blank("_3dp310f_f", 96, 96); } }
        internal static Bitmap _3dp310f_n { get { return Blank("_3dp310f_n", 96, 96); } }
        internal static Bitmap _3dp310f_p { get { return Blank("_3dp310f_p", 96, 96); } }
        internal static Bitmap _3dp310f_pf { get { return Blank("_3dp310f_pf", 96, 96); } }
        internal static Bitmap _3dpa30c_f { get { return Blank("_3dpa30c_f", 96, 96); } }
        internal static Bitmap _3dpa30c_n { get { return Blank("_3dpa30c_n", 96, 96); } }
        internal static Bitmap _3dpa30c_p { get { return Blank("_3dpa30c_p", 96, 96); } }
        internal static Bitmap _3dpa30c_pf { get { return Blank("_3dpa30c_pf", 96, 96); } }
        /// <summary>
        /// Properties without a size argument get 32 by 32.
        /// </summary>
        internal static Bitmap back { get { return Blank("back"); } }
        internal static Bitmap basicsetting_inactive { get { return Blank("basicsetting_inactive"); } }
        internal static Bitmap calnetra_setting { get { return Blank("calnetra_setting"); } }
        /// <summary>
        /// The toggle, dropdown, text field and tab button images are 64 by 24.
        /// </summary>
        internal static Bitmap calnetra_toggle_left { get { return Blank("calnetra_toggle_left", 64, 24); } }
        internal static Bitmap calnetra_toggle_right { get { return Blank("calnetra_toggle_right", 64, 24); } }
        internal static Bitmap close_window { get { return Blank("close_window"); } }
        internal static Bitmap d_modellist_visible { get { return Blank("d_modellist_visible"); } }
        internal static Bitmap device_icon { get { return Blank("device_icon", 96, 96); } }
        internal static Bitmap environment_setting_open { get { return Blank("environment_setting_open"); } }
        internal static Bitmap export { get { return Blank("export"); } }
        internal static Bitmap go_last { get { return Blank("go_last"); } }
        internal static Bitmap go_previous { get { return Blank("go_previous"); } }
        internal static Bitmap icon_circle { get { return Blank("icon_circle"); } }
        internal static Bitmap modellist_minus { get { return Blank("modellist_minus"); } }
        internal static Bitmap modellist_plus { get { return Blank("modellist_plus"); } }
        internal static Bitmap modellist_visible { get { return Blank("modellist_visible"); } }
        internal static Bitmap move { get { return Blank("move"); } }
        internal static Bitmap option_dropdown_n { get { return Blank("option_dropdown_n", 64, 24); } }
        internal static Bitmap option_textfield_array_n { get { return Blank("option_textfield_array_n", 64, 24); } }
        internal static Bitmap page_pdf { get { return Blank("page_pdf"); } }
        internal static Bitmap page_setup { get { return Blank("page_setup"); } }
        internal static Bitmap pan { get { return Blank("pan"); } }
        internal static Bitmap printer_remote { get { return Blank("printer_remote"); } }
        /// <summary>
        /// The splash image is the largest, at 600 by 400.
        /// </summary>
        internal static Bitmap ralrabex_splash { get { return Blank("ralrabex_splash", 600, 400); } }
        internal static Bitmap rotateView { get { return Blank("rotateView"); } }
        internal static Bitmap s_close_window { get { return Blank("s_close_window"); } }
        internal static Bitmap start { get { return Blank("start"); } }
        internal static Bitmap stock_refresh { get { return Blank("stock_refresh"); } }
        internal static Bitmap stock_right { get { return Blank("stock_right"); } }
        internal static Bitmap stock_stop { get { return Blank("stock_stop"); } }
        internal static Bitmap summary { get { return Blank("summary"); } }
        internal static Bitmap support_angle_50 { get { return Blank("support_angle_50"); } }
        internal static Bitmap t1_normal { get { return Blank("t1_normal"); } }
        internal static Bitmap t1_select { get { return Blank("t1_select"); } }
        internal static Bitmap t2_normal { get { return Blank("t2_normal"); } }
        internal static Bitmap t2_select { get { return Blank("t2_select"); } }
        internal static Bitmap useroption_product_dropdown_n { get { return Blank("useroption_product_dropdown_n", 64, 24); } }
        internal static Bitmap useroption_tabbtn2_d { get { return Blank("useroption_tabbtn2_d", 64, 24); } }
        internal static Bitmap useroption_tabbtn_f { get { return Blank("useroption_tabbtn_f", 64, 24); } }
        /// <summary>
        /// Two properties passing the same string would share one bitmap, sized by whichever was
        /// asked for first.
        /// </summary>
        internal static Bitmap zoom { get { return Blank("zoom"); } }
    }
}
