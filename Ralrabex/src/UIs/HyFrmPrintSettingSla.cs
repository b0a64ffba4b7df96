/*
 * Empty settings window that holds only its designer setup, an empty UpdateLanguage and a
 * FormHidden event.
 */
using System;
using System.Windows.Forms;
using Ralrabex.UICore;
using Ralrabex.UIs.UIComponents;

namespace Ralrabex.UIs
{
    public class HyFrmPrintSettingSla : Form
    {
        private System.ComponentModel.IContainer components;

        public HyFrmPrintSettingSla()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Has no body; language changes leave this form unchanged.
        /// </summary>
        public void UpdateLanguage(HyLanguageType eLanguage)
        {
        }

        public event EventHandler<EventArgs> FormHidden;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets only the size, scaling mode, name and title; the form has no child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HyFrmPrintSettingSla
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 486);
            this.Name = "HyFrmPrintSettingSla";
            this.Text = "HyFrmPrintSettingSla";
            this.ResumeLayout(false);
        }
    }
}
