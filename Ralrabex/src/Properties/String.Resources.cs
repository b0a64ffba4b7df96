using System.Globalization;
using System.Resources;

namespace Ralrabex.Properties
{
    /// <summary>
    /// The head of the String resource class, whose keys the String*.Designer.cs pieces name. The
    /// texts are in String.resx (and String.ko.resx for Korean).
    /// </summary>
    internal partial class String
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Ralrabex.Properties.String", typeof(String).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
    }
}
