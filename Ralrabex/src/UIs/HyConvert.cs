using System.Globalization;

namespace Ralrabex.UIs
{
    /// <summary>Number parsing of the settings forms: "." or "," as the decimal mark, whatever the culture.</summary>
    public static class HyConvert
    {
        public static bool TryParse(string text, out float value)
        {
            value = 0f;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }
            return float.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }
    }
}
