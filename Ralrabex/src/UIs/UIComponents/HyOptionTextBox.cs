/*
 * A user control that pairs a numeric-entry text box with a unit label in a one-row, two-column
 * table layout. Callers push text in through the write-only Value and Unit setters and can switch
 * the inner box's input type. InitializeComponent gives the inner box a range of 0 to 100, a
 * default of "0", zero decimal places, and yellow and red colors for valid and invalid input.
 */
namespace Ralrabex.UIs.UIComponents
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ralrabex.UICore;

    /// <summary>
    /// Summary description for HyOptionTextBox.
    /// </summary>
    public class HyOptionTextBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Not assigned by InitializeComponent, so Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label m_UnitValue;
        /// <summary>
        /// The properties below forward to this box rather than keeping their own state.
        /// </summary>
        private HyTextBox m_TextValue;
        private TableLayoutPanel tableLayoutPanel1;

        #region 생성자
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public HyOptionTextBox()
        {
            // 디자이너에서 생성
            this.InitializeComponent();
        }
        #endregion


        #region Methods

        /// <summary>
        /// Passes through to the inner text box, whose designer default is Integer.
        /// </summary>
        public DataTypeEnum AssignInputType
        {
            get
            {
                return this.m_TextValue.AssignInputType;
            }

            set
            {
                // Overrides the Integer set at construction; DecimalPlace remains 0.
                this.m_TextValue.AssignInputType = value;
            }
        }

        /// <summary>
        /// Write-only; the entered value is not read back through this control.
        /// </summary>
        public string Value
        {
            set
            {
                this.m_TextValue.Text = value;
            }
        }

        /// <summary>
        /// Write-only. The unit label has a fixed 48-pixel column, and the text box fills the rest
        /// (123 of 171 pixels).
        /// </summary>
        public string Unit
        {
            set
            {
                this.m_UnitValue.Text = value;
            }
        }

        #endregion

        #region 리소스 정리

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // Base disposal also disposes the child controls added in InitializeComponent.
            base.Dispose(disposing);
        }

        #region 컴포넌트 디자이너 생성 코드 영역
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다.
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오. 
        /// </summary>
        private void InitializeComponent()
        {
            this.m_UnitValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_TextValue = new Ralrabex.UIs.UIComponents.HyTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_UnitValue
            // 
            this.m_UnitValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.m_UnitValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_UnitValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_UnitValue.ForeColor = System.Drawing.Color.White;
            this.m_UnitValue.Location = new System.Drawing.Point(123, 0);
            this.m_UnitValue.Margin = new System.Windows.Forms.Padding(0);
            this.m_UnitValue.Name = "m_UnitValue";
            this.m_UnitValue.Size = new System.Drawing.Size(48, 32);
            this.m_UnitValue.TabIndex = 0;
            this.m_UnitValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanel1.Controls.Add(this.m_UnitValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_TextValue, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(171, 32);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // m_TextValue
            // 
            this.m_TextValue.AssignInputType = DataTypeEnum.Integer;
            this.m_TextValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.m_TextValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_TextValue.DecimalPlace = 0;
            this.m_TextValue.DefaultBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(91)))));
            this.m_TextValue.DefaultValue = "0";
            this.m_TextValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_TextValue.ForeColor = System.Drawing.Color.White;
            this.m_TextValue.InvalidColor = System.Drawing.Color.Red;
            this.m_TextValue.Location = new System.Drawing.Point(0, 0);
            this.m_TextValue.Margin = new System.Windows.Forms.Padding(0);
            this.m_TextValue.Maximum = 100F;
            this.m_TextValue.Minimum = 0F;
            this.m_TextValue.Name = "m_TextValue";
            this.m_TextValue.Size = new System.Drawing.Size(123, 32);
            this.m_TextValue.Step = 0F;
            this.m_TextValue.TabIndex = 2;
            this.m_TextValue.Text = "0";
            this.m_TextValue.ValidColor = System.Drawing.Color.Yellow;
            // 
            // HyOptionTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Red;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HyOptionTextBox";
            this.Size = new System.Drawing.Size(171, 32);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #endregion
    }
}
