using System;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>
    /// Numeric up-down of the option panels. A value set outside Minimum..Maximum is clamped to
    /// the nearest bound instead of being refused.
    /// </summary>
    public class HyNumericUpDown : NumericUpDown
    {
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Clamp(value); }
        }

        public decimal Clamp(decimal value)
        {
            if (value < Minimum) return Minimum;
            if (value > Maximum) return Maximum;
            return value;
        }
    }
}
