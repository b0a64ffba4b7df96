/*
 * Wraps two HyTextBox inputs as one two-value field. Each configuration property writes the same
 * value into both inner boxes and reads it back from the first, so the boxes stay configured
 * alike. The constructor routes both boxes' validation into one handler. Finishing the first box
 * moves focus to the second. Finishing the second raises this control's own ValidationComplete
 * with both values joined into a bracketed array string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Ralrabex.UIs.UIComponents {
    public partial class HyArrayTextBox : UserControl {
        /// <summary>
        /// Raised only after the second inner box validates, never after the first.
        /// </summary>
        public event EventHandler<ValidatingResultArgs> ValidationComplete;

        public HyArrayTextBox() {
            InitializeComponent();
            // Both boxes share one handler, which tells them apart by comparing the sender
            // reference.
            hyTextBox1.ValidationComplete += new EventHandler<ValidatingResultArgs>(On_ArrayEditItem_ValidationComplete);
            hyTextBox2.ValidationComplete += new EventHandler<ValidatingResultArgs>(On_ArrayEditItem_ValidationComplete);            
        }

        /// <summary>
        /// Hides the base string Text with a two-element array: index 0 is the first box and index
        /// 1 is the second.
        /// </summary>
        public String[] Text {
            get {
                return new String[]{hyTextBox1.Text, hyTextBox2.Text};
            }
            set {
                // A shorter array blanks the boxes it does not reach, e.g. {"5"} sets the first
                // box to "5" and the second to "".
                hyTextBox1.Text = (value.Count() > 0) ? value[0]: "";
                hyTextBox2.Text = (value.Count() > 1) ? value[1]: "";
            }
        }

        [Category("CustomProperty")]
        public DataTypeEnum AssignInputType {            
            // Getters read only hyTextBox1, so a value set directly on one inner box alone would
            // not be reflected here.
            get { return hyTextBox1.AssignInputType; }
            set { hyTextBox1.AssignInputType = value; hyTextBox2.AssignInputType = value; }
        }

        [Category("CustomProperty")]
        public Color DefaultBackColor
        {
            get { return hyTextBox1.DefaultBackColor; }
            set { hyTextBox1.DefaultBackColor = value; hyTextBox2.DefaultBackColor = value; }
        }

        /// <summary>
        /// Hides the UserControl BackColor and forwards the colour to the inner boxes instead.
        /// </summary>
        public new Color BackColor
        {
            get { return hyTextBox1.BackColor; }
            set { hyTextBox1.BackColor = value; hyTextBox2.BackColor = value; }
        }

        [Category("CustomProperty")]
        public int DecimalPlace
        {
            get { return hyTextBox1.DecimalPlace; }
            set { hyTextBox1.DecimalPlace = value; hyTextBox2.DecimalPlace = value; }
        }

        [Category("CustomProperty")]
        public float Minimum
        {
            get { return hyTextBox1.Minimum; }
            set { hyTextBox1.Minimum = value; hyTextBox2.Minimum = value; }
        }

        [Category("CustomProperty")]
        public String DefaultValue
        {
            get { return hyTextBox1.DefaultValue; }
            set { hyTextBox1.DefaultValue = value; hyTextBox2.DefaultValue = value; }
        }

        [Category("CustomProperty")]
        public float Maximum
        {
            get { return hyTextBox1.Maximum; }
            set { hyTextBox1.Maximum = value; hyTextBox2.Maximum = value; }
        }

        [Category("CustomProperty")]
        public Color InvalidColor
        {
            get { return hyTextBox1.InvalidColor; }
            set { hyTextBox1.InvalidColor = value; hyTextBox2.InvalidColor = value; }
        }

        [Category("CustomProperty")]
        public Color ValidColor
        {
            get { return hyTextBox1.ValidColor; }
            set { hyTextBox1.ValidColor = value; hyTextBox2.ValidColor = value; }
        }

        [Category("CustomProperty")]
        public float Step
        {
            get { return hyTextBox1.Step; }
            set { hyTextBox1.Step = value; hyTextBox2.Step = value; }
        }

        /// <summary>
        /// Forwards AutoSize to the inner boxes rather than sizing this control.
        /// </summary>
        [DefaultValue(false), Browsable(true)]
        public new bool AutoSize
        {
            get { return hyTextBox1.AutoSize; }
            set { hyTextBox1.AutoSize = value; hyTextBox2.AutoSize = value; }
        }

        public new HorizontalAlignment TextAlign
        {
            get { return hyTextBox1.TextAlign; }
            set { hyTextBox1.TextAlign = value; hyTextBox2.TextAlign = value; }
        }               

        /// <summary>
        /// Handlers added here attach to each inner box, so they fire once per box, alongside the
        /// internal handler. A null handler is ignored.
        /// </summary>
        public void setEventValidationComplete(EventHandler<ValidatingResultArgs> validationComplete) {
            if (validationComplete != null) {
                hyTextBox1.ValidationComplete += validationComplete;
                hyTextBox2.ValidationComplete += validationComplete;
            }
        }
        /// <summary>  
        /// listView의 스크롤이 바뀐경우(대체로 userControl에 포커스가 있음)
        /// 현재 textbox가 포커스를 잡도록 해준다.
        /// </summary>
        public void OnScrollChangedOnListView() {
            // Focus passes through the second box before returning to the control itself.
            hyTextBox2.Focus();
            this.Focus();
        }

        /// <summary>
        /// Builds the array text from the raw box contents, e.g. "135" and "90" give "[135,90]".
        /// </summary>
        private String makeJsonArrayValue() {
            StringBuilder sb = new StringBuilder();
            sb.Append("[");
            if(hyTextBox1.Text.Length > 0){
                sb.Append(hyTextBox1.Text);
            }    
            // An empty second box adds no comma, so "135" and "" give "[135]".
            if(hyTextBox2.Text.Length > 0){
                sb.Append(",").Append(hyTextBox2.Text);
            }    
            sb.Append("]");
            return sb.ToString();
        }

        public void On_ArrayEditItem_ValidationComplete(Object sender, ValidatingResultArgs e) {
            // Compares by reference, so a sender that is neither inner box is ignored.
            if (hyTextBox1 == sender) {
                hyTextBox2.Focus();
                hyTextBox2.SelectionStart = 0;
                // Selecting the whole text lets new typing replace the old value.
                hyTextBox2.SelectionLength = hyTextBox2.Text.Length;
            }
            else if (hyTextBox2 == sender) {
                if (ValidationComplete != null) {
                    // The sender passed on is hyTextBox2, not this control, and the result is
                    // always marked valid.
                    ValidatingResultArgs args = new ValidatingResultArgs(true, this.makeJsonArrayValue());
                    ValidationComplete(sender, args);
                }
            }
        }
    }
}
