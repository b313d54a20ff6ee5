/*
 * Shows a small fixed dialog with one checkbox for hiding tooltips. When the form is shown, the
 * checkbox is filled from AppSettings.DontShowHints. Accept copies the checkbox value into both
 * the form's DontShowHints property and the global setting, then closes. Cancel or Esc closes
 * without writing anything. Saving the setting to disk is left to AppSettings.SaveToFile.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelreVia
{
    public class FormOptions : Form
    {
        private System.Windows.Forms.CheckBox checkBox_dontShowTooltips;
        private System.Windows.Forms.Button button_accept;
        private System.Windows.Forms.Button button_cancel;
        private System.ComponentModel.Container components = null;

        public FormOptions()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBox_dontShowTooltips = new System.Windows.Forms.CheckBox();
            this.button_accept = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkBox_dontShowTooltips
            // 
            this.checkBox_dontShowTooltips.AutoSize = true;
            this.checkBox_dontShowTooltips.Location = new System.Drawing.Point(13, 13);
            this.checkBox_dontShowTooltips.Name = "checkBox_dontShowTooltips";
            this.checkBox_dontShowTooltips.Size = new System.Drawing.Size(115, 17);
            this.checkBox_dontShowTooltips.TabIndex = 0;
            this.checkBox_dontShowTooltips.Text = "Don't show tooltips";
            this.checkBox_dontShowTooltips.UseVisualStyleBackColor = true;
            // 
            // button_accept
            // 
            this.button_accept.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_accept.Location = new System.Drawing.Point(10, 63);
            this.button_accept.Name = "button_accept";
            this.button_accept.Size = new System.Drawing.Size(75, 23);
            this.button_accept.TabIndex = 1;
            this.button_accept.Text = "&Accept";
            this.button_accept.UseVisualStyleBackColor = true;
            this.button_accept.Click += new System.EventHandler(this.button_accept_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(91, 63);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "&Cancel";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // FormOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(177, 98);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_accept);
            this.Controls.Add(this.checkBox_dontShowTooltips);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOptions";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Shown += new System.EventHandler(this.FormOptions_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Properties       
        /// <summary>
        /// Copy of the checkbox value that the caller can read after the dialog closes. It is set
        /// when the form is shown and again on Accept.
        /// </summary>
        bool dontShowHints;
        public bool DontShowHints
        {
            get { return dontShowHints; }
            set { dontShowHints = value; }
        }             
        #endregion

        #region Methods       
        /*
            Updates local object from controls
        */
        void UpdateOptionsFromControls()
        {
            // After Accept, the form's copy and the global setting hold the same value.
            dontShowHints = checkBox_dontShowTooltips.Checked;
            AppSettings.DontShowHints = checkBox_dontShowTooltips.Checked;            
        }

        /*
            Updates controls from static class
        */
        public void UpdateControlsFromOptions()
        {
            // Showing the form reads the global setting, so a cancelled dialog leaves it as it
            // was.
            dontShowHints = AppSettings.DontShowHints;
            checkBox_dontShowTooltips.Checked = dontShowHints;
        }
        #endregion

        #region Event redirects
        private void button_accept_Click(object sender, EventArgs e)
        {
            UpdateOptionsFromControls();
            this.Close();
        }

        /// <summary>
        /// Shown runs after the controls exist, so the checkbox reflects the global setting at
        /// display time rather than at construction.
        /// </summary>
        private void FormOptions_Shown(object sender, EventArgs e)
        {
            UpdateControlsFromOptions();
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
