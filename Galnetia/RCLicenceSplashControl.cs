using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galnetia
{
    /// <summary>
    /// Licence splash shown when a program starts. The user accepts (Enter) or declines (Esc)
    /// the licence; the caller compares UserHasPressed with PRESSED_ACCEPT after ShowDialog.
    /// </summary>
    public class RCLicenceSplashControl : Form
    {
        // Constants:
        public static int PRESSED_ACCEPT = 1;
        /// <summary>
        /// Private, so callers can test only for PRESSED_ACCEPT and never for a decline as such.
        /// </summary>
        private static int PRESSED_DECLINE = 2;

        private static string BTN_TXT_ACCEPT = "&Accept";
        private static string BTN_TXT_DECLINE = "&Decline";
        private static string CHECK_TXT_DONT_SHOW_AGAIN = "Don't show this again";

        // Internal variables:
        private Label label_title;
        private Label label_copyright;
        private TextBox textBox_licence;
        private CheckBox checkBox_dontShowAgain;
        private Button button_accept;
        private Button button_decline;
        /// <summary>
        /// Holds 0, PRESSED_ACCEPT or PRESSED_DECLINE; only the two button handlers change it.
        /// </summary>
        private int userHasPressed;

        public RCLicenceSplashControl()
        {
            InitializeComponent();
            // 0 means no button was pressed, which is the value left when the window is closed any
            // other way.
            userHasPressed = 0;
        }

        /// <summary>
        /// Get/Set the program name shown at the top of the splash
        /// </summary>
        public string Title
        {
            get { return label_title.Text; }
            // Also sets the window caption, so the caption follows the title whenever the title is
            // set here.
            set { label_title.Text = value; this.Text = value; }
        }

        public string Copyright
        {
            get { return label_copyright.Text; }
            set { label_copyright.Text = value; }
        }

        public string LicenceText
        {
            get { return textBox_licence.Text; }
            set { textBox_licence.Text = value; }
        }

        public bool IsCheckedDontShowAgain
        {
            get { return checkBox_dontShowAgain.Checked; }
        }

        /// <summary>
        /// PRESSED_ACCEPT after the accept button; anything else means the licence was declined.
        /// </summary>
        public int UserHasPressed
        {
            get { return userHasPressed; }
        }

        private void InitializeComponent()
        {
            this.label_title = new Label();
            this.label_copyright = new Label();
            this.textBox_licence = new TextBox();
            this.checkBox_dontShowAgain = new CheckBox();
            this.button_accept = new Button();
            this.button_decline = new Button();
            this.SuspendLayout();
            // 
            // label_title
            // 
            this.label_title.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.label_title.Location = new Point(12, 9);
            this.label_title.Size = new Size(440, 24);
            // 
            // label_copyright
            // 
            this.label_copyright.Location = new Point(12, 36);
            this.label_copyright.Size = new Size(440, 18);
            // 
            // textBox_licence
            // 
            this.textBox_licence.Location = new Point(12, 60);
            this.textBox_licence.Multiline = true;
            this.textBox_licence.ReadOnly = true;
            this.textBox_licence.ScrollBars = ScrollBars.Vertical;
            this.textBox_licence.Size = new Size(440, 200);
            this.textBox_licence.TabStop = false;
            // 
            // checkBox_dontShowAgain
            // 
            this.checkBox_dontShowAgain.Location = new Point(12, 268);
            this.checkBox_dontShowAgain.Size = new Size(250, 20);
            this.checkBox_dontShowAgain.Text = CHECK_TXT_DONT_SHOW_AGAIN;
            // 
            // button_accept
            // 
            this.button_accept.Location = new Point(276, 266);
            this.button_accept.Size = new Size(88, 23);
            this.button_accept.Text = BTN_TXT_ACCEPT;
            this.button_accept.Click += new EventHandler(this.button_accept_Click);
            // 
            // button_decline
            // 
            this.button_decline.Location = new Point(364, 266);
            this.button_decline.Size = new Size(88, 23);
            this.button_decline.Text = BTN_TXT_DECLINE;
            this.button_decline.Click += new EventHandler(this.button_decline_Click);
            // 
            // RCLicenceSplashControl
            // 
            this.AcceptButton = this.button_accept;
            this.CancelButton = this.button_decline;
            this.ClientSize = new Size(464, 300);
            this.Controls.Add(this.label_title);
            this.Controls.Add(this.label_copyright);
            this.Controls.Add(this.textBox_licence);
            this.Controls.Add(this.checkBox_dontShowAgain);
            this.Controls.Add(this.button_accept);
            this.Controls.Add(this.button_decline);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RCLicenceSplashControl";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        #region EventFunctions
        private void button_accept_Click(object sender, EventArgs e)
        {
            // The code is stored before Close so it is already in place when ShowDialog returns to
            // the caller.
            userHasPressed = PRESSED_ACCEPT;
            Close();
        }

        private void button_decline_Click(object sender, EventArgs e)
        {
            userHasPressed = PRESSED_DECLINE;
            Close();
        }
        #endregion
    }
}
