/*
 * A fixed-size about window whose caption, about text and version properties pass straight through
 * to the form title, a read-only text box and a label. Its single button is both the accept and
 * the cancel button, so Enter, Esc and a click all close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galnetia
{
    /// <summary>
    /// About box: a caption, the about text, the version and a button that closes it.
    /// </summary>
    public class RCAboutBoxControl : Form
    {
        private static string BTN_TXT_OK = "&OK";

        // Internal variables:
        private TextBox textBox_about;
        private Label label_version;
        private Button button_ok;

        public RCAboutBoxControl()
        {
            InitializeComponent();
        }

        public string caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string aboutText
        {
            get { return textBox_about.Text; }
            set { textBox_about.Text = value; }
        }

        public string version
        {
            get { return label_version.Text; }
            set { label_version.Text = value; }
        }

        /// <summary>
        /// StartPosition is Manual, so the window opens at its Location property instead of being
        /// centred.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBox_about = new TextBox();
            this.label_version = new Label();
            this.button_ok = new Button();
            this.SuspendLayout();
            // 
            // textBox_about
            // 
            this.textBox_about.Location = new Point(12, 12);
            this.textBox_about.Multiline = true;
            this.textBox_about.ReadOnly = true;
            this.textBox_about.Size = new Size(276, 120);
            this.textBox_about.TabStop = false;
            // 
            // label_version
            // 
            this.label_version.Location = new Point(12, 142);
            this.label_version.Size = new Size(180, 18);
            // 
            // button_ok
            // 
            this.button_ok.Location = new Point(200, 138);
            this.button_ok.Size = new Size(88, 23);
            this.button_ok.Text = BTN_TXT_OK;
            this.button_ok.Click += new EventHandler(this.button_ok_Click);
            // 
            // RCAboutBoxControl
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_ok;
            this.ClientSize = new Size(300, 172);
            this.Controls.Add(this.textBox_about);
            this.Controls.Add(this.label_version);
            this.Controls.Add(this.button_ok);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "RCAboutBoxControl";
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
