namespace TortaVo.Controls
{
    partial class InfoPanelModuleChunk
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox_Model = new System.Windows.Forms.ComboBox();
            this.textBox_SystemID = new System.Windows.Forms.TextBox();
            this.textBox_Channel = new System.Windows.Forms.TextBox();
            this.textBox_BroadcastAddress = new System.Windows.Forms.TextBox();
            this.textBox_DestinationID = new System.Windows.Forms.TextBox();
            this.textBox_UniqueID = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBox_lockTX = new System.Windows.Forms.CheckBox();
            this.tabContro1 = new System.Windows.Forms.TabControl();
            this.tabPage_parameters = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_baudRate = new System.Windows.Forms.ComboBox();
            this.comboBox_portName = new System.Windows.Forms.ComboBox();
            this.tabContro1.SuspendLayout();
            this.tabPage_parameters.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBox_Model
            // 
            this.comboBox_Model.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Model.FormattingEnabled = true;
            this.comboBox_Model.Location = new System.Drawing.Point(6, 19);
            this.comboBox_Model.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.comboBox_Model.Name = "comboBox_Model";
            this.comboBox_Model.Size = new System.Drawing.Size(135, 21);
            this.comboBox_Model.TabIndex = 100;
            this.comboBox_Model.Validated += new System.EventHandler(this.box_Validated);
            this.comboBox_Model.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            // 
            // textBox_SystemID
            // 
            this.textBox_SystemID.Location = new System.Drawing.Point(6, 65);
            this.textBox_SystemID.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_SystemID.Name = "textBox_SystemID";
            this.textBox_SystemID.Size = new System.Drawing.Size(58, 20);
            this.textBox_SystemID.TabIndex = 111;
            this.textBox_SystemID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            this.textBox_SystemID.Validated += new System.EventHandler(this.box_Validated);
            // 
            // textBox_Channel
            // 
            this.textBox_Channel.Location = new System.Drawing.Point(6, 43);
            this.textBox_Channel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_Channel.Name = "textBox_Channel";
            this.textBox_Channel.Size = new System.Drawing.Size(58, 20);
            this.textBox_Channel.TabIndex = 110;
            this.textBox_Channel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            this.textBox_Channel.Validated += new System.EventHandler(this.box_Validated);
            // 
            // textBox_BroadcastAddress
            // 
            this.textBox_BroadcastAddress.Location = new System.Drawing.Point(6, 115);
            this.textBox_BroadcastAddress.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_BroadcastAddress.Name = "textBox_BroadcastAddress";
            this.textBox_BroadcastAddress.Size = new System.Drawing.Size(58, 20);
            this.textBox_BroadcastAddress.TabIndex = 122;
            this.textBox_BroadcastAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            this.textBox_BroadcastAddress.Validated += new System.EventHandler(this.box_Validated);
            // 
            // textBox_DestinationID
            // 
            this.textBox_DestinationID.Location = new System.Drawing.Point(6, 143);
            this.textBox_DestinationID.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_DestinationID.Name = "textBox_DestinationID";
            this.textBox_DestinationID.Size = new System.Drawing.Size(58, 20);
            this.textBox_DestinationID.TabIndex = 130;
            this.textBox_DestinationID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            this.textBox_DestinationID.Validated += new System.EventHandler(this.box_Validated);
            // 
            // textBox_UniqueID
            // 
            this.textBox_UniqueID.Location = new System.Drawing.Point(6, 93);
            this.textBox_UniqueID.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.textBox_UniqueID.Name = "textBox_UniqueID";
            this.textBox_UniqueID.Size = new System.Drawing.Size(58, 20);
            this.textBox_UniqueID.TabIndex = 121;
            this.textBox_UniqueID.Click += new System.EventHandler(this.box_Validated);
            this.textBox_UniqueID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            this.textBox_UniqueID.Validated += new System.EventHandler(this.box_Validated);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(55, 3);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(36, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Model";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(70, 46);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Channel";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(70, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 26);
            this.label4.TabIndex = 9;
            this.label4.Text = "Broadcast\r\naddress";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(69, 146);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(74, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "Destination ID";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(70, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(55, 13);
            this.label9.TabIndex = 7;
            this.label9.Text = "Unique ID";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(70, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "System ID";
            // 
            // checkBox_lockTX
            // 
            this.checkBox_lockTX.AutoSize = true;
            this.checkBox_lockTX.Location = new System.Drawing.Point(9, 173);
            this.checkBox_lockTX.Name = "checkBox_lockTX";
            this.checkBox_lockTX.Size = new System.Drawing.Size(110, 17);
            this.checkBox_lockTX.TabIndex = 140;
            this.checkBox_lockTX.Text = "Lock transmission";
            this.checkBox_lockTX.UseVisualStyleBackColor = true;
            this.checkBox_lockTX.Click += new System.EventHandler(this.checkBox_lockTX_CheckedChanged);
            // 
            // tabContro1
            // 
            this.tabContro1.Controls.Add(this.tabPage_parameters);
            this.tabContro1.Controls.Add(this.tabPage2);
            this.tabContro1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabContro1.Location = new System.Drawing.Point(0, 0);
            this.tabContro1.Margin = new System.Windows.Forms.Padding(0);
            this.tabContro1.Name = "tabContro1";
            this.tabContro1.SelectedIndex = 0;
            this.tabContro1.Size = new System.Drawing.Size(155, 225);
            this.tabContro1.TabIndex = 1;
            // 
            // tabPage_parameters
            // 
            this.tabPage_parameters.Controls.Add(this.label6);
            this.tabPage_parameters.Controls.Add(this.checkBox_lockTX);
            this.tabPage_parameters.Controls.Add(this.label2);
            this.tabPage_parameters.Controls.Add(this.comboBox_Model);
            this.tabPage_parameters.Controls.Add(this.label9);
            this.tabPage_parameters.Controls.Add(this.textBox_SystemID);
            this.tabPage_parameters.Controls.Add(this.label3);
            this.tabPage_parameters.Controls.Add(this.textBox_Channel);
            this.tabPage_parameters.Controls.Add(this.label4);
            this.tabPage_parameters.Controls.Add(this.textBox_BroadcastAddress);
            this.tabPage_parameters.Controls.Add(this.label5);
            this.tabPage_parameters.Controls.Add(this.textBox_DestinationID);
            this.tabPage_parameters.Controls.Add(this.textBox_UniqueID);
            this.tabPage_parameters.Location = new System.Drawing.Point(4, 22);
            this.tabPage_parameters.Name = "tabPage_parameters";
            this.tabPage_parameters.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_parameters.Size = new System.Drawing.Size(147, 199);
            this.tabPage_parameters.TabIndex = 0;
            this.tabPage_parameters.Text = "Parameters";
            this.tabPage_parameters.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label7);
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.comboBox_baudRate);
            this.tabPage2.Controls.Add(this.comboBox_portName);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(147, 199);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Connection";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(46, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Port name";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Baud rate";
            // 
            // comboBox_baudRate
            // 
            this.comboBox_baudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_baudRate.FormattingEnabled = true;
            this.comboBox_baudRate.Items.AddRange(new object[] {
            "19200",
            "9600",
            "4800",
            "2400",
            "1200",
            "600"});
            this.comboBox_baudRate.Location = new System.Drawing.Point(6, 69);
            this.comboBox_baudRate.Name = "comboBox_baudRate";
            this.comboBox_baudRate.Size = new System.Drawing.Size(135, 21);
            this.comboBox_baudRate.TabIndex = 110;
            this.comboBox_baudRate.Validated += new System.EventHandler(this.box_Validated);
            this.comboBox_baudRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            // 
            // comboBox_portName
            // 
            this.comboBox_portName.FormattingEnabled = true;
            this.comboBox_portName.Location = new System.Drawing.Point(6, 19);
            this.comboBox_portName.Name = "comboBox_portName";
            this.comboBox_portName.Size = new System.Drawing.Size(135, 21);
            this.comboBox_portName.TabIndex = 100;
            this.comboBox_portName.Validated += new System.EventHandler(this.box_Validated);
            this.comboBox_portName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_Model_KeyPress);
            // 
            // InfoPanelModuleChunk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabContro1);
            this.Name = "InfoPanelModuleChunk";
            this.Size = new System.Drawing.Size(155, 225);
            this.tabContro1.ResumeLayout(false);
            this.tabPage_parameters.ResumeLayout(false);
            this.tabPage_parameters.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox_Model;
        private System.Windows.Forms.TextBox textBox_SystemID;
        private System.Windows.Forms.TextBox textBox_Channel;
        private System.Windows.Forms.TextBox textBox_BroadcastAddress;
        private System.Windows.Forms.TextBox textBox_DestinationID;
        private System.Windows.Forms.TextBox textBox_UniqueID;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBox_lockTX;
        private System.Windows.Forms.TabControl tabContro1;
        private System.Windows.Forms.TabPage tabPage_parameters;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ComboBox comboBox_portName;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_baudRate;
    }
}
