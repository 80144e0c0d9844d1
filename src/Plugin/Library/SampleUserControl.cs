/*
 * Windows Forms user control with a single button that shows a message box when clicked, laid out
 * in code by InitializeComponent, plus an empty data class with only a default constructor.
 */
using System;
using System.Windows.Forms;

namespace SecurityModel.Plugin.Library
{
    public class SampleUserControl : UserControl
    {
        #region Components

        private Button btnTestClick;
        private System.ComponentModel.IContainer components = null;

        public SampleUserControl()
        {
            InitializeComponent();
        }

        private void btnTestClick_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("this freaking works!");
        }

        /// <summary>
        /// Disposes the components container only on an explicit Dispose, not during finalization,
        /// then lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnTestClick = new Button();
            SuspendLayout();
            btnTestClick.BackColor = System.Drawing.SystemColors.Control;
            btnTestClick.Location = new System.Drawing.Point(41, 32);
            btnTestClick.Name = "btnTestClick";
            btnTestClick.Size = new System.Drawing.Size(104, 42);
            btnTestClick.TabIndex = 0;
            btnTestClick.Text = "button1";
            btnTestClick.UseVisualStyleBackColor = false;
            btnTestClick.Click += new EventHandler(btnTestClick_Click);
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(btnTestClick);
            Name = "SampleUserControl";
            this.Size = new System.Drawing.Size(354, 279);
            ResumeLayout(false);
        }
        #endregion
    }

    public class SecurityDataEntity
    {
        public SecurityDataEntity()
        { }
    }
}
