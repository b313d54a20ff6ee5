namespace Galnetia
{
    partial class RCDialogBoxControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel_border = new System.Windows.Forms.Panel();
            this.pictureBox_icon = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_text = new System.Windows.Forms.Panel();
            this.panel_buttons = new System.Windows.Forms.Panel();
            this.panel_border.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_border
            // 
            this.panel_border.AutoSize = true;
            this.panel_border.Controls.Add(this.pictureBox_icon);
            this.panel_border.Controls.Add(this.tableLayoutPanel1);
            this.panel_border.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_border.Location = new System.Drawing.Point(0, 0);
            this.panel_border.Name = "panel_border";
            this.panel_border.Size = new System.Drawing.Size(175, 64);
            this.panel_border.TabIndex = 6;
            // 
            // pictureBox_icon
            // 
            this.pictureBox_icon.Location = new System.Drawing.Point(3, 4);
            this.pictureBox_icon.Name = "pictureBox_icon";
            this.pictureBox_icon.Size = new System.Drawing.Size(88, 58);
            this.pictureBox_icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_icon.TabIndex = 7;
            this.pictureBox_icon.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel_text, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_buttons, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(97, 4);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(88, 58);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(88, 58);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // panel_text
            // 
            this.panel_text.Location = new System.Drawing.Point(3, 3);
            this.panel_text.Name = "panel_text";
            this.panel_text.Size = new System.Drawing.Size(72, 18);
            this.panel_text.TabIndex = 4;
            // 
            // panel_buttons
            // 
            this.panel_buttons.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel_buttons.Location = new System.Drawing.Point(8, 38);
            this.panel_buttons.Margin = new System.Windows.Forms.Padding(1);
            this.panel_buttons.Name = "panel_buttons";
            this.panel_buttons.Size = new System.Drawing.Size(72, 19);
            this.panel_buttons.TabIndex = 3;
            // 
            // RCDialogBoxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(175, 64);
            this.Controls.Add(this.panel_border);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "RCDialogBoxControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.RCDialogBoxControl_Load);
            this.panel_border.ResumeLayout(false);
            this.panel_border.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_icon)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Panel panel_border;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel_buttons;
        private System.Windows.Forms.Panel panel_text;
        private System.Windows.Forms.PictureBox pictureBox_icon;
    }
}
