namespace Ralrabex.UIs.UIComponents {
    partial class HyArrayTextBox {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.hyTextBox2 = new HyTextBox();
            this.hyTextBox1 = new HyTextBox();
            this.SuspendLayout();
            // 
            // hyTextBox2
            // 
            this.hyTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
            this.hyTextBox2.AssignInputType = DataTypeEnum.Integer;
            this.hyTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.hyTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hyTextBox2.DecimalPlace = 0;
            this.hyTextBox2.DefaultBackColor = System.Drawing.Color.Transparent;
            this.hyTextBox2.DefaultValue = "0";
            this.hyTextBox2.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyTextBox2.ForeColor = System.Drawing.Color.Black;
            this.hyTextBox2.InvalidColor = System.Drawing.Color.Red;
            this.hyTextBox2.Location = new System.Drawing.Point(60, 9);
            this.hyTextBox2.Margin = new System.Windows.Forms.Padding(0);
            this.hyTextBox2.Maximum = 100F;
            this.hyTextBox2.Minimum = 0F;
            this.hyTextBox2.Name = "hyTextBox2";
            this.hyTextBox2.Size = new System.Drawing.Size(27, 19);
            this.hyTextBox2.Step = 10F;
            this.hyTextBox2.TabIndex = 1;
            this.hyTextBox2.Text = "90";
            this.hyTextBox2.ValidColor = System.Drawing.Color.Yellow;
            // 
            // hyTextBox1
            // 
            this.hyTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.hyTextBox1.AssignInputType = DataTypeEnum.Integer;
            this.hyTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.hyTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hyTextBox1.DecimalPlace = 0;
            this.hyTextBox1.DefaultBackColor = System.Drawing.Color.Transparent;
            this.hyTextBox1.DefaultValue = "0";
            this.hyTextBox1.Font = new System.Drawing.Font("굴림", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.hyTextBox1.ForeColor = System.Drawing.Color.Black;
            this.hyTextBox1.InvalidColor = System.Drawing.Color.Red;
            this.hyTextBox1.Location = new System.Drawing.Point(10, 9);
            this.hyTextBox1.Margin = new System.Windows.Forms.Padding(0);
            this.hyTextBox1.Maximum = 100F;
            this.hyTextBox1.Minimum = 0F;
            this.hyTextBox1.Name = "hyTextBox1";
            this.hyTextBox1.Size = new System.Drawing.Size(27, 19);
            this.hyTextBox1.Step = 10F;
            this.hyTextBox1.TabIndex = 0;
            this.hyTextBox1.Text = "135";
            this.hyTextBox1.ValidColor = System.Drawing.Color.Yellow;
            // 
            // HyArrayTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = global::Ralrabex.Properties.Resources.option_textfield_array_n;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.hyTextBox2);
            this.Controls.Add(this.hyTextBox1);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HyArrayTextBox";
            this.Size = new System.Drawing.Size(100, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private HyTextBox hyTextBox1;
        private HyTextBox hyTextBox2;
    }
}
