using System;

namespace Ralrabex.UIs.UIComponents
{
    /// <summary>An entry of a ComboCollection: the text shown and the value it stands for.</summary>
    public class ComboBoxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public ComboBoxItem(string text, object value = null)
        {
            Text = text;
            Value = value ?? text;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
