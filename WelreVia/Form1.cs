/*
 * The window drives one serial connection, held in Misc.connection, to a radio module and shows
 * every byte sent or received in a coloured terminal. After Connect the module is in terminal
 * mode. The configuration button moves it to configuration mode, where the load button reads the
 * non-volatile memory and opens the module data file named after the device model. That file
 * shapes the grid rows, the testmode list and the allowed-value checks. Shared state lives in
 * static Misc fields: the connection, moduleData, the configMemModule and configMemWork copies,
 * currentTestmode and isConnected. Disconnect clears all of them, and InterfaceEnabler sets which
 * controls are enabled for each step.
 */
namespace WelreVia
{
	using Galnetia;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Security.Permissions;
    using System.Threading;
    using System.Timers;
    using System.Windows.Forms;
    using System.Reflection;
    using System.IO;
    using System.Drawing.Printing;

	
	/** \brief This application uses RCCommunication.dll, an RC2xx Serial Communication Class Library
	 * 
	 * Application used to configure and test the radio modules RC232, RC232HP, RC2300 and RC2300HP.
	 * It supports all features of the mentioned modules and works simple and intuitively.
	 * This application makes it possible to do extensive testing of the modules in a production environment.
	 * 
	 * Such features are:\n
	 * - Configuring the modules NON-VOLATILE memory using a friendlier interface. \n
	 * - Send and receive serial data with the modules in terminal mode using serial port. \n
	 * - Configuring radio module channel, output power and destination it the UART radio link uses a RF link. \n
	 * - Set up test modes.\n
	 * - Puts the pre-configured modules test modes together with valid data defined in .rmd files.\n
	 * - Ability to save and load configuration for the loaded module. Configurations are saved in .rcc file.\n
	 */
	public partial class Form1 : System.Windows.Forms.Form{
		private System.Windows.Forms.StatusStrip statusStrip1;
		private ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem loadFromFileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToFileToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem saveTerminalToolStripMenuItem;
		/// <summary>
		/// Polls the terminal display queue every 10 ms on the window thread and draws the queued
		/// text segments.
		/// </summary>
		private System.Windows.Forms.Timer timer_teminal;
		/// <summary>
		/// Refreshes the RTS line label every 10 ms, whether or not a port is open.
		/// </summary>
		private System.Windows.Forms.Timer timer_rts;
		private System.Windows.Forms.ToolStripMenuItem loadDefaultsToolStripMenuItem;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_terminalSend;
		/// <summary>
		/// Ticks once a second, but only while SendContinously is true, because the property setter
		/// drives its Enabled flag.
		/// </summary>
		private System.Windows.Forms.Timer timer_send_continously;
		private System.Windows.Forms.ToolTip toolTip1;
		private Button button_v_send;
		private Button button_nonv_load;
		private Button button_nonv_save;
		private TextBox textBox_terminal;
		private RichTextBox richTextBox_terminal;
		/// <summary>
		/// Hidden picture box. Its image resource key is reused to swap the image on the
		/// send-repeatedly button.
		/// </summary>
		private PictureBox picture_dummy_icon_sc_brown;

		/// <summary>
		/// Backing field of SendContinously. Set it through the property so the timer and the
		/// button image follow.
		/// </summary>
		private bool sendContinously = false;
		private bool option_showSlicenceSplash;
		/// <summary>
		/// Copy of the terminal line taken when repeated sending starts. Editing the line later
		/// does not change what is repeated.
		/// </summary>
		private String sendContinouslyText;
		private FormOptions formOptions;
		/// <summary>
		/// Line ending added after each terminal send. The four radio buttons set it and
		/// SendFromTerminalLine reads it.
		/// </summary>
		private NewLineSign newLineSign = NewLineSign.NONE;
		/// <summary>
		/// Hidden picture box whose image resource holds the locked-padlock picture for the
		/// testmode lock button.
		/// </summary>
		private PictureBox picture_dummy_padlock_locked;
		private System.Windows.Forms.ToolStripMenuItem thisModelToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStrip toolStripFirst;
		private System.Windows.Forms.ToolStripButton toolStripButtonConnect;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxPortName;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxBaudRate;
		private System.Windows.Forms.ToolStripButton toolStripButtonBaudAutodetection;
		private ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripLabel toolStripLabelRTSLineState;
		private System.Windows.Forms.ToolStripButton toolStripButtonDisableRTS;
		private System.Windows.Forms.ToolStripButton toolStripButtonConfigurationMode;
		private System.Windows.Forms.ToolStripButton toolStripButtonTerminalMode;
		private ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripLabel toolStripLabel3;
		private System.Windows.Forms.ToolStripLabel toolStripLabelDeviceModel;
		private ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripLabel toolStripLabel4;
		private System.Windows.Forms.ToolStripLabel toolStripLabelHardware;
		private ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripLabel toolStripLabel5;
		private System.Windows.Forms.ToolStripLabel toolStripLabelFirmware;
		private ToolStrip toolStripSecond;
		private ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripLabel toolStripLabelModelData;
		private GroupBox groupBox_nonv;
		private DataGridView dataGridView_nonv;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private TextBox textBox_channel_v;
		private TextBox textBox_power_v;
		private TextBox textBox_did_v;
		private GroupBox groupBox1;
		private Button button_testmode_go;
		private Button button_testmode_lock;
		private Label label12;
		private Label label14;
		private Button button_send_continously;
		public ComboBox comboBox_testmodes;
		private Label label15;
		private GroupBox groupBox3;
		private PictureBox pictureBox1;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripLabel toolStripLabelConnection;
		private PictureBox picture_dummy_connected;
		private PictureBox pictureBox2;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;
		private PictureBox picture_dummy_rts_lock;
		private Button button_getRSSI;
		private Label labelRSSIByte;
		private Label labelRSSIDMB;
		private Label label1;
		private Label label2;
		private Label label3;
		private DataGridViewTextBoxColumn ColumnNonvAddress;
		private DataGridViewTextBoxColumn ColumnNonvAddressText;
		private DataGridViewTextBoxColumn ColumnNonvName;
		private DataGridViewTextBoxColumn ColumnNonvDefault;
		private DataGridViewTextBoxColumn ColumnNonvValue;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private Panel panel_CRLF;
		private RadioButton radioButton_CR;
		private RadioButton radioButton_CRLF;
		private RadioButton radioButton_LF;
		private RadioButton radioButton_NONE;
		private ToolStripButton toolStripButton_clearTerminal;

		/// <summary>
		/// The terminal text is searched for this character to find where the last line begins.
		/// </summary>
		private static String _NL = "\n";
		/// <summary>
		/// Line count of the terminal at the last auto-scroll, so the terminal scrolls only when a
		/// line is added.
		/// </summary>
		private static Int32 LinesLast = 0;
		/// <summary>
		/// Static, so the testmode confirmation is asked only until the user first answers YES in
		/// this run of the program.
		/// </summary>
		private static bool askUserNextTestmodeRun = true;

		/// <summary>
        /// Initializes all other datamembers and controls.
        /// </summary>
		public Form1(){
			// If building the form or hooking the connection fails, the form is disposed before
			// the exception is rethrown.
			try{
				InitializeComponent();
				// Goes through the property so the shared flag and the lock button image start out
				// consistent.
				IsTestmodeLocked = false;
				// From here on, each byte the connection reports comes to ByteOnPortEH and on to
				// the terminal.
				Misc.connection.OnByteOnPort += new Galnetia.ByteOnPortEventHandler(this.ByteOnPortEH);
				this.newLineSign = NewLineSign.NONE;
				// Created here because RestoreApplicationsSettings, run from Form1_Load, writes
				// into it.
				this.formOptions = new FormOptions();
			}catch(Exception){
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Meant for locking the testmode manually.
		/// </summary>
		private bool IsTestmodeLocked{
			get{
				// Kept in a static Misc field rather than on the form, so it outlives Disconnect
				// and the form's own state.
				return Misc.isTestmodeLocked;
			}
            set
            {
			    // Reads the form's own resources. The locked image is taken from the hidden
			    // padlock picture box entry and the unlocked one from the button's own entry.
			    ResourceManager resources = new ResourceManager(typeof(Form1));
			    if(value == true){
				    Misc.isTestmodeLocked = true;
				    this.button_testmode_lock.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_padlock_locked.Image")));
			    }
			    else{
				    Misc.isTestmodeLocked = false;
				    this.button_testmode_lock.Image = ((System.Drawing.Image)(resources.GetObject("button_testmode_lock.Image")));
			    }
            }
		}

		/// <summary>
		/// Meant for sending text from terminal continously. Without delay.
		/// </summary>
		private bool SendContinously{
			get{
				// Read by the send-repeatedly button handler to decide whether to start or stop.
				return this.sendContinously;
			}
            set
            {
			    // Setting this both starts or stops the one-second timer and swaps the button
			    // icon, so true always means the timer runs.
			    ResourceManager resources = new ResourceManager(typeof(Form1));
			    this.sendContinously = value;
			    this.timer_send_continously.Enabled = value;
			    if(value == true){ 
				    // A running state shows the brown icon from the hidden picture box resource,
				    // and a stopped state shows the button's default image.
				    this.button_send_continously.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_icon_sc_brown.Image")));
			    }
			    else{
				    this.button_send_continously.Image = ((System.Drawing.Image)(resources.GetObject("button_send_continously.Image")));
			    }
            }
		}

		/// <summary>
		/// Releases the resources used by the window and any of its components.
		/// </summary>
		protected override void Dispose(Boolean _isDisposing){
			// When disposing, the component container goes first, which disposes the timers and
			// the tooltip; the finally then calls base.Dispose(true).
			if(_isDisposing){
				try{
					this.DisposeComponents();
					// Returns before the final line, so base.Dispose(false) runs only on the
					// finalizer path.
					return;
				}
				finally{
					base.Dispose(true);
				}
			}
			base.Dispose(false);
		}

        private void DisposeComponents() {

            // The container exists only after InitializeComponent has run, hence the null check.
            IContainer iContainer = this.components;
            if (iContainer != null) {
                ((IDisposable)iContainer).Dispose();
            }
        }

		/// <summary>
		/// Builds the designer layout and wires the handlers. Grid column 0 is hidden and holds the
		/// raw address byte, column 1 shows it in hex, column 2 shows name and factory value, and
		/// columns 3 and 4 hold the editable Dec and Hex values. Other methods use these column
		/// indices directly.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.loadDefaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.thisModelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.saveTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox_nonv = new System.Windows.Forms.GroupBox();
			this.button_nonv_save = new System.Windows.Forms.Button();
			this.button_nonv_load = new System.Windows.Forms.Button();
			this.dataGridView_nonv = new System.Windows.Forms.DataGridView();
			this.ColumnNonvAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNonvAddressText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNonvName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNonvDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ColumnNonvValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.timer_teminal = new System.Windows.Forms.Timer(this.components);
			this.timer_rts = new System.Windows.Forms.Timer(this.components);
			this.button_terminalSend = new System.Windows.Forms.Button();
			this.timer_send_continously = new System.Windows.Forms.Timer(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button_v_send = new System.Windows.Forms.Button();
			this.textBox_terminal = new System.Windows.Forms.TextBox();
			this.richTextBox_terminal = new System.Windows.Forms.RichTextBox();
			this.picture_dummy_icon_sc_brown = new System.Windows.Forms.PictureBox();
			this.picture_dummy_padlock_locked = new System.Windows.Forms.PictureBox();
			this.toolStripFirst = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonConnect = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBoxBaudRate = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripComboBoxPortName = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButtonBaudAutodetection = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelRTSLineState = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButtonDisableRTS = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabelConnection = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButtonConfigurationMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonTerminalMode = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelDeviceModel = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelHardware = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelFirmware = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSecond = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabelModelData = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButton_clearTerminal = new System.Windows.Forms.ToolStripButton();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.textBox_channel_v = new System.Windows.Forms.TextBox();
			this.textBox_power_v = new System.Windows.Forms.TextBox();
			this.textBox_did_v = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.button_testmode_go = new System.Windows.Forms.Button();
			this.button_testmode_lock = new System.Windows.Forms.Button();
			this.label12 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.button_send_continously = new System.Windows.Forms.Button();
			this.comboBox_testmodes = new System.Windows.Forms.ComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.labelRSSIByte = new System.Windows.Forms.Label();
			this.labelRSSIDMB = new System.Windows.Forms.Label();
			this.button_getRSSI = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.picture_dummy_connected = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.picture_dummy_rts_lock = new System.Windows.Forms.PictureBox();
			this.panel_CRLF = new System.Windows.Forms.Panel();
			this.radioButton_LF = new System.Windows.Forms.RadioButton();
			this.radioButton_CR = new System.Windows.Forms.RadioButton();
			this.radioButton_NONE = new System.Windows.Forms.RadioButton();
			this.radioButton_CRLF = new System.Windows.Forms.RadioButton();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.groupBox_nonv.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_nonv)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_icon_sc_brown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_padlock_locked)).BeginInit();
			this.toolStripFirst.SuspendLayout();
			this.toolStripSecond.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_connected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_rts_lock)).BeginInit();
			this.panel_CRLF.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 554);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 9, 0);
			this.statusStrip1.Size = new System.Drawing.Size(717, 22);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.aboutToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
			this.menuStrip1.Size = new System.Drawing.Size(717, 24);
			this.menuStrip1.TabIndex = 4;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFromFileToolStripMenuItem,
            this.saveToFileToolStripMenuItem,
            this.loadDefaultsToolStripMenuItem,
            this.toolStripSeparator2,
            this.saveTerminalToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// loadFromFileToolStripMenuItem
			// 
			this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
			this.loadFromFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.loadFromFileToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.loadFromFileToolStripMenuItem.Text = "&Load Configuration";
			this.loadFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadFromFileToolStripMenuItem_Click);
			// 
			// saveToFileToolStripMenuItem
			// 
			this.saveToFileToolStripMenuItem.Enabled = false;
			this.saveToFileToolStripMenuItem.Name = "saveToFileToolStripMenuItem";
			this.saveToFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToFileToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.saveToFileToolStripMenuItem.Text = "&Save Configuration";
			this.saveToFileToolStripMenuItem.Click += new System.EventHandler(this.saveToFileToolStripMenuItem_Click);
			// 
			// loadDefaultsToolStripMenuItem
			// 
			this.loadDefaultsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.thisModelToolStripMenuItem,
            this.toolStripSeparator3});
			this.loadDefaultsToolStripMenuItem.Enabled = false;
			this.loadDefaultsToolStripMenuItem.Name = "loadDefaultsToolStripMenuItem";
			this.loadDefaultsToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.loadDefaultsToolStripMenuItem.Text = "Load &Factory Settings";
			// 
			// thisModelToolStripMenuItem
			// 
			this.thisModelToolStripMenuItem.Name = "thisModelToolStripMenuItem";
			this.thisModelToolStripMenuItem.Size = new System.Drawing.Size(135, 22);
			this.thisModelToolStripMenuItem.Text = "&This Model";
			this.thisModelToolStripMenuItem.Click += new System.EventHandler(this.thisModelToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(132, 6);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(228, 6);
			// 
			// saveTerminalToolStripMenuItem
			// 
			this.saveTerminalToolStripMenuItem.Name = "saveTerminalToolStripMenuItem";
			this.saveTerminalToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
			this.saveTerminalToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.saveTerminalToolStripMenuItem.Text = "Save &Terminal Window";
			this.saveTerminalToolStripMenuItem.Click += new System.EventHandler(this.saveTerminalToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(228, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
			this.exitToolStripMenuItem.Text = "&Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.optionsToolStripMenuItem.Text = "&Options";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.aboutToolStripMenuItem.Text = "&About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// groupBox_nonv
			// 
			this.groupBox_nonv.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox_nonv.Controls.Add(this.button_nonv_save);
			this.groupBox_nonv.Controls.Add(this.button_nonv_load);
			this.groupBox_nonv.Controls.Add(this.dataGridView_nonv);
			this.groupBox_nonv.Location = new System.Drawing.Point(6, 96);
			this.groupBox_nonv.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox_nonv.Name = "groupBox_nonv";
			this.groupBox_nonv.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox_nonv.Size = new System.Drawing.Size(414, 228);
			this.groupBox_nonv.TabIndex = 14;
			this.groupBox_nonv.TabStop = false;
			this.groupBox_nonv.Text = "Non-Volatile Configuration Memory";
			// 
			// button_nonv_save
			// 
			this.button_nonv_save.Enabled = false;
			this.button_nonv_save.Image = ((System.Drawing.Image)(resources.GetObject("button_nonv_save.Image")));
			this.button_nonv_save.Location = new System.Drawing.Point(370, 39);
			this.button_nonv_save.Margin = new System.Windows.Forms.Padding(2);
			this.button_nonv_save.Name = "button_nonv_save";
			this.button_nonv_save.Size = new System.Drawing.Size(40, 40);
			this.button_nonv_save.TabIndex = 506;
			this.button_nonv_save.UseVisualStyleBackColor = true;
			this.button_nonv_save.Click += new System.EventHandler(this.button_nonv_save_Click);
			// 
			// button_nonv_load
			// 
			this.button_nonv_load.Enabled = false;
			this.button_nonv_load.Image = ((System.Drawing.Image)(resources.GetObject("button_nonv_load.Image")));
			this.button_nonv_load.Location = new System.Drawing.Point(370, 83);
			this.button_nonv_load.Margin = new System.Windows.Forms.Padding(2);
			this.button_nonv_load.Name = "button_nonv_load";
			this.button_nonv_load.Size = new System.Drawing.Size(40, 40);
			this.button_nonv_load.TabIndex = 506;
			this.button_nonv_load.UseVisualStyleBackColor = true;
			this.button_nonv_load.Click += new System.EventHandler(this.button_nonv_load_Click);
			// 
			// dataGridView_nonv
			// 
			this.dataGridView_nonv.AllowUserToAddRows = false;
			this.dataGridView_nonv.AllowUserToDeleteRows = false;
			this.dataGridView_nonv.AllowUserToResizeColumns = false;
			this.dataGridView_nonv.AllowUserToResizeRows = false;
			this.dataGridView_nonv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView_nonv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView_nonv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnNonvAddress,
            this.ColumnNonvAddressText,
            this.ColumnNonvName,
            this.ColumnNonvDefault,
            this.ColumnNonvValue});
			this.dataGridView_nonv.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.dataGridView_nonv.Location = new System.Drawing.Point(2, 15);
			this.dataGridView_nonv.MultiSelect = false;
			this.dataGridView_nonv.Name = "dataGridView_nonv";
			this.dataGridView_nonv.RowHeadersVisible = false;
			this.dataGridView_nonv.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.dataGridView_nonv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView_nonv.ShowEditingIcon = false;
			this.dataGridView_nonv.Size = new System.Drawing.Size(366, 208);
			this.dataGridView_nonv.TabIndex = 1;
			this.dataGridView_nonv.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellMouseLeaveEH_ClearStatusBar);
			this.dataGridView_nonv.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellValidatedEH_Nonv);
			this.dataGridView_nonv.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellMouseEnterEH_ShowHintInStatusBar);
			this.dataGridView_nonv.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.CellEnterEH_Nonv);
			// 
			// ColumnNonvAddress
			// 
			this.ColumnNonvAddress.Frozen = true;
			this.ColumnNonvAddress.HeaderText = "Address Byte [HIDDEN]";
			this.ColumnNonvAddress.Name = "ColumnNonvAddress";
			this.ColumnNonvAddress.Visible = false;
			// 
			// ColumnNonvAddressText
			// 
			this.ColumnNonvAddressText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
			this.ColumnNonvAddressText.HeaderText = "Address";
			this.ColumnNonvAddressText.Name = "ColumnNonvAddressText";
			this.ColumnNonvAddressText.ReadOnly = true;
			this.ColumnNonvAddressText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnNonvAddressText.Width = 51;
			// 
			// ColumnNonvName
			// 
			this.ColumnNonvName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.ColumnNonvName.HeaderText = "Name  [ factory setting dec, hex ]";
			this.ColumnNonvName.Name = "ColumnNonvName";
			this.ColumnNonvName.ReadOnly = true;
			this.ColumnNonvName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ColumnNonvDefault
			// 
			this.ColumnNonvDefault.HeaderText = "Dec";
			this.ColumnNonvDefault.Name = "ColumnNonvDefault";
			this.ColumnNonvDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnNonvDefault.Width = 40;
			// 
			// ColumnNonvValue
			// 
			this.ColumnNonvValue.HeaderText = "Hex";
			this.ColumnNonvValue.Name = "ColumnNonvValue";
			this.ColumnNonvValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.ColumnNonvValue.Width = 40;
			// 
			// timer_teminal
			// 
			this.timer_teminal.Enabled = true;
			this.timer_teminal.Interval = 10;
			this.timer_teminal.Tick += new System.EventHandler(this.timer_teminal_Tick);
			// 
			// timer_rts
			// 
			this.timer_rts.Enabled = true;
			this.timer_rts.Interval = 10;
			this.timer_rts.Tick += new System.EventHandler(this.timer_rts_Tick);
			// 
			// button_terminalSend
			// 
			this.button_terminalSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_terminalSend.Image = ((System.Drawing.Image)(resources.GetObject("button_terminalSend.Image")));
			this.button_terminalSend.Location = new System.Drawing.Point(690, 501);
			this.button_terminalSend.Margin = new System.Windows.Forms.Padding(2);
			this.button_terminalSend.Name = "button_terminalSend";
			this.button_terminalSend.Size = new System.Drawing.Size(21, 22);
			this.button_terminalSend.TabIndex = 23;
			this.button_terminalSend.UseVisualStyleBackColor = true;
			this.button_terminalSend.Click += new System.EventHandler(this.button_terminalSend_Click);
			// 
			// timer_send_continously
			// 
			this.timer_send_continously.Interval = 1000;
			this.timer_send_continously.Tick += new System.EventHandler(this.timer_send_continously_Tick);
			// 
			// toolTip1
			// 
			this.toolTip1.AutoPopDelay = 30000;
			this.toolTip1.InitialDelay = 100;
			this.toolTip1.ReshowDelay = 1;
			this.toolTip1.ShowAlways = true;
			this.toolTip1.UseAnimation = false;
			this.toolTip1.UseFading = false;
			// 
			// button_v_send
			// 
			this.button_v_send.Enabled = false;
			this.button_v_send.Image = ((System.Drawing.Image)(resources.GetObject("button_v_send.Image")));
			this.button_v_send.Location = new System.Drawing.Point(196, 33);
			this.button_v_send.Margin = new System.Windows.Forms.Padding(2);
			this.button_v_send.Name = "button_v_send";
			this.button_v_send.Size = new System.Drawing.Size(40, 40);
			this.button_v_send.TabIndex = 506;
			this.button_v_send.UseVisualStyleBackColor = true;
			this.button_v_send.Click += new System.EventHandler(this.button_v_send_Click);
			// 
			// textBox_terminal
			// 
			this.textBox_terminal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBox_terminal.Enabled = false;
			this.textBox_terminal.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox_terminal.Location = new System.Drawing.Point(424, 501);
			this.textBox_terminal.Margin = new System.Windows.Forms.Padding(2);
			this.textBox_terminal.Name = "textBox_terminal";
			this.textBox_terminal.Size = new System.Drawing.Size(262, 19);
			this.textBox_terminal.TabIndex = 507;
			this.textBox_terminal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_terminal_KeyPress);
			// 
			// richTextBox_terminal
			// 
			this.richTextBox_terminal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.richTextBox_terminal.BackColor = System.Drawing.SystemColors.ControlLight;
			this.richTextBox_terminal.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Bold);
			this.richTextBox_terminal.Location = new System.Drawing.Point(424, 96);
			this.richTextBox_terminal.Margin = new System.Windows.Forms.Padding(2);
			this.richTextBox_terminal.Name = "richTextBox_terminal";
			this.richTextBox_terminal.ReadOnly = true;
			this.richTextBox_terminal.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;
			this.richTextBox_terminal.Size = new System.Drawing.Size(287, 401);
			this.richTextBox_terminal.TabIndex = 508;
			this.richTextBox_terminal.TabStop = false;
			this.richTextBox_terminal.Text = "";
			// 
			// picture_dummy_icon_sc_brown
			// 
			this.picture_dummy_icon_sc_brown.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_icon_sc_brown.Image")));
			this.picture_dummy_icon_sc_brown.Location = new System.Drawing.Point(537, 123);
			this.picture_dummy_icon_sc_brown.Name = "picture_dummy_icon_sc_brown";
			this.picture_dummy_icon_sc_brown.Size = new System.Drawing.Size(32, 33);
			this.picture_dummy_icon_sc_brown.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picture_dummy_icon_sc_brown.TabIndex = 510;
			this.picture_dummy_icon_sc_brown.TabStop = false;
			this.picture_dummy_icon_sc_brown.Visible = false;
			// 
			// picture_dummy_padlock_locked
			// 
			this.picture_dummy_padlock_locked.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_padlock_locked.Image")));
			this.picture_dummy_padlock_locked.Location = new System.Drawing.Point(575, 123);
			this.picture_dummy_padlock_locked.Name = "picture_dummy_padlock_locked";
			this.picture_dummy_padlock_locked.Size = new System.Drawing.Size(32, 32);
			this.picture_dummy_padlock_locked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picture_dummy_padlock_locked.TabIndex = 512;
			this.picture_dummy_padlock_locked.TabStop = false;
			this.picture_dummy_padlock_locked.Visible = false;
			// 
			// toolStripFirst
			// 
			this.toolStripFirst.AutoSize = false;
			this.toolStripFirst.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripFirst.BackgroundImage")));
			this.toolStripFirst.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripFirst.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConnect,
            this.toolStripComboBoxBaudRate,
            this.toolStripComboBoxPortName,
            this.toolStripButtonBaudAutodetection,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.toolStripLabelRTSLineState,
            this.toolStripButtonDisableRTS,
            this.toolStripSeparator9,
            this.toolStripLabelConnection});
			this.toolStripFirst.Location = new System.Drawing.Point(0, 24);
			this.toolStripFirst.Name = "toolStripFirst";
			this.toolStripFirst.Size = new System.Drawing.Size(717, 35);
			this.toolStripFirst.TabIndex = 513;
			this.toolStripFirst.Text = "toolStrip1";
			// 
			// toolStripButtonConnect
			// 
			this.toolStripButtonConnect.AutoSize = false;
			this.toolStripButtonConnect.AutoToolTip = false;
			this.toolStripButtonConnect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnect.Image")));
			this.toolStripButtonConnect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonConnect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonConnect.Name = "toolStripButtonConnect";
			this.toolStripButtonConnect.Size = new System.Drawing.Size(32, 32);
			this.toolStripButtonConnect.Text = "toolStripButton1";
			this.toolStripButtonConnect.Click += new System.EventHandler(this.button_connect_Click);
			// 
			// toolStripComboBoxBaudRate
			// 
			this.toolStripComboBoxBaudRate.Items.AddRange(new object[] {
            "19200",
            "9600",
            "4800",
            "2400",
            "1200",
            "600"});
			this.toolStripComboBoxBaudRate.Name = "toolStripComboBoxBaudRate";
			this.toolStripComboBoxBaudRate.Size = new System.Drawing.Size(75, 35);
			this.toolStripComboBoxBaudRate.Text = "19200";
			this.toolStripComboBoxBaudRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_baud_KeyPress);
			// 
			// toolStripComboBoxPortName
			// 
			this.toolStripComboBoxPortName.Name = "toolStripComboBoxPortName";
			this.toolStripComboBoxPortName.Size = new System.Drawing.Size(75, 35);
			this.toolStripComboBoxPortName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_com_port_KeyPress);
			// 
			// toolStripButtonBaudAutodetection
			// 
			this.toolStripButtonBaudAutodetection.AutoSize = false;
			this.toolStripButtonBaudAutodetection.AutoToolTip = false;
			this.toolStripButtonBaudAutodetection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonBaudAutodetection.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonBaudAutodetection.Image")));
			this.toolStripButtonBaudAutodetection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonBaudAutodetection.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonBaudAutodetection.Name = "toolStripButtonBaudAutodetection";
			this.toolStripButtonBaudAutodetection.Size = new System.Drawing.Size(32, 32);
			this.toolStripButtonBaudAutodetection.Text = "toolStripButton1";
			this.toolStripButtonBaudAutodetection.Click += new System.EventHandler(this.button_detect_baud_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(55, 32);
			this.toolStripLabel1.Text = "RTS LINE:";
			// 
			// toolStripLabelRTSLineState
			// 
			this.toolStripLabelRTSLineState.AutoSize = false;
			this.toolStripLabelRTSLineState.Name = "toolStripLabelRTSLineState";
			this.toolStripLabelRTSLineState.Size = new System.Drawing.Size(50, 22);
			this.toolStripLabelRTSLineState.Text = "HIGH";
			// 
			// toolStripButtonDisableRTS
			// 
			this.toolStripButtonDisableRTS.AutoSize = false;
			this.toolStripButtonDisableRTS.AutoToolTip = false;
			this.toolStripButtonDisableRTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDisableRTS.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDisableRTS.Image")));
			this.toolStripButtonDisableRTS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonDisableRTS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonDisableRTS.Name = "toolStripButtonDisableRTS";
			this.toolStripButtonDisableRTS.Size = new System.Drawing.Size(32, 32);
			this.toolStripButtonDisableRTS.Text = "toolStripButton1";
			this.toolStripButtonDisableRTS.Click += new System.EventHandler(this.button_rts_disable_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabelConnection
			// 
			this.toolStripLabelConnection.Name = "toolStripLabelConnection";
			this.toolStripLabelConnection.Size = new System.Drawing.Size(85, 32);
			this.toolStripLabelConnection.Text = "DISCONNECTED";
			// 
			// toolStripButtonConfigurationMode
			// 
			this.toolStripButtonConfigurationMode.AutoSize = false;
			this.toolStripButtonConfigurationMode.AutoToolTip = false;
			this.toolStripButtonConfigurationMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonConfigurationMode.Enabled = false;
			this.toolStripButtonConfigurationMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConfigurationMode.Image")));
			this.toolStripButtonConfigurationMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonConfigurationMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonConfigurationMode.Name = "toolStripButtonConfigurationMode";
			this.toolStripButtonConfigurationMode.Size = new System.Drawing.Size(34, 34);
			this.toolStripButtonConfigurationMode.Text = "toolStripButton1";
			this.toolStripButtonConfigurationMode.Click += new System.EventHandler(this.button_mode_config_Click);
			// 
			// toolStripButtonTerminalMode
			// 
			this.toolStripButtonTerminalMode.AutoSize = false;
			this.toolStripButtonTerminalMode.AutoToolTip = false;
			this.toolStripButtonTerminalMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonTerminalMode.Enabled = false;
			this.toolStripButtonTerminalMode.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonTerminalMode.Image")));
			this.toolStripButtonTerminalMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButtonTerminalMode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonTerminalMode.Name = "toolStripButtonTerminalMode";
			this.toolStripButtonTerminalMode.Size = new System.Drawing.Size(32, 32);
			this.toolStripButtonTerminalMode.Text = "toolStripButton2";
			this.toolStripButtonTerminalMode.Click += new System.EventHandler(this.button_mode_terminal_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(45, 32);
			this.toolStripLabel3.Text = "MODEL:";
			// 
			// toolStripLabelDeviceModel
			// 
			this.toolStripLabelDeviceModel.AutoSize = false;
			this.toolStripLabelDeviceModel.Name = "toolStripLabelDeviceModel";
			this.toolStripLabelDeviceModel.Size = new System.Drawing.Size(150, 32);
			this.toolStripLabelDeviceModel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(69, 32);
			this.toolStripLabel4.Text = "HARDWARE:";
			// 
			// toolStripLabelHardware
			// 
			this.toolStripLabelHardware.AutoSize = false;
			this.toolStripLabelHardware.Name = "toolStripLabelHardware";
			this.toolStripLabelHardware.Size = new System.Drawing.Size(29, 32);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Size = new System.Drawing.Size(66, 32);
			this.toolStripLabel5.Text = "FIRMWARE:";
			// 
			// toolStripLabelFirmware
			// 
			this.toolStripLabelFirmware.AutoSize = false;
			this.toolStripLabelFirmware.Name = "toolStripLabelFirmware";
			this.toolStripLabelFirmware.Size = new System.Drawing.Size(45, 32);
			// 
			// toolStripSecond
			// 
			this.toolStripSecond.AutoSize = false;
			this.toolStripSecond.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStripSecond.BackgroundImage")));
			this.toolStripSecond.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStripSecond.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonConfigurationMode,
            this.toolStripButtonTerminalMode,
            this.toolStripSeparator7,
            this.toolStripLabel3,
            this.toolStripLabelDeviceModel,
            this.toolStripSeparator5,
            this.toolStripLabel4,
            this.toolStripLabelHardware,
            this.toolStripSeparator6,
            this.toolStripLabel5,
            this.toolStripLabelFirmware,
            this.toolStripSeparator8,
            this.toolStripLabel2,
            this.toolStripLabelModelData,
            this.toolStripButton_clearTerminal});
			this.toolStripSecond.Location = new System.Drawing.Point(0, 59);
			this.toolStripSecond.Name = "toolStripSecond";
			this.toolStripSecond.Size = new System.Drawing.Size(717, 35);
			this.toolStripSecond.TabIndex = 514;
			this.toolStripSecond.Text = "toolStrip1";
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Enabled = false;
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(142, 32);
			this.toolStripLabel2.Text = "MODEL DATA LOADED FOR:";
			this.toolStripLabel2.Visible = false;
			// 
			// toolStripLabelModelData
			// 
			this.toolStripLabelModelData.Enabled = false;
			this.toolStripLabelModelData.Name = "toolStripLabelModelData";
			this.toolStripLabelModelData.Size = new System.Drawing.Size(10, 32);
			this.toolStripLabelModelData.Text = " ";
			this.toolStripLabelModelData.Visible = false;
			// 
			// toolStripButton_clearTerminal
			// 
			this.toolStripButton_clearTerminal.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton_clearTerminal.AutoSize = false;
			this.toolStripButton_clearTerminal.AutoToolTip = false;
			this.toolStripButton_clearTerminal.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_clearTerminal.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_clearTerminal.Image")));
			this.toolStripButton_clearTerminal.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton_clearTerminal.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_clearTerminal.Name = "toolStripButton_clearTerminal";
			this.toolStripButton_clearTerminal.Size = new System.Drawing.Size(32, 32);
			this.toolStripButton_clearTerminal.Text = "toolStripButton1";
			this.toolStripButton_clearTerminal.Click += new System.EventHandler(this.toolStripButton_clearTerminal_Click);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.label18.Location = new System.Drawing.Point(43, 22);
			this.label18.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(51, 12);
			this.label18.TabIndex = 0;
			this.label18.Text = "CHANNEL";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.label19.Location = new System.Drawing.Point(43, 45);
			this.label19.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(79, 12);
			this.label19.TabIndex = 0;
			this.label19.Text = "OUTPUT POWER";
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.label20.Location = new System.Drawing.Point(43, 67);
			this.label20.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(116, 12);
			this.label20.TabIndex = 0;
			this.label20.Text = "DESTINATION ADDRESS";
			// 
			// textBox_channel_v
			// 
			this.textBox_channel_v.Enabled = false;
			this.textBox_channel_v.Location = new System.Drawing.Point(4, 18);
			this.textBox_channel_v.Margin = new System.Windows.Forms.Padding(2);
			this.textBox_channel_v.Name = "textBox_channel_v";
			this.textBox_channel_v.Size = new System.Drawing.Size(36, 20);
			this.textBox_channel_v.TabIndex = 101;
			// 
			// textBox_power_v
			// 
			this.textBox_power_v.Enabled = false;
			this.textBox_power_v.Location = new System.Drawing.Point(4, 41);
			this.textBox_power_v.Margin = new System.Windows.Forms.Padding(2);
			this.textBox_power_v.Name = "textBox_power_v";
			this.textBox_power_v.Size = new System.Drawing.Size(36, 20);
			this.textBox_power_v.TabIndex = 102;
			// 
			// textBox_did_v
			// 
			this.textBox_did_v.Enabled = false;
			this.textBox_did_v.Location = new System.Drawing.Point(4, 63);
			this.textBox_did_v.Margin = new System.Windows.Forms.Padding(2);
			this.textBox_did_v.Name = "textBox_did_v";
			this.textBox_did_v.Size = new System.Drawing.Size(36, 20);
			this.textBox_did_v.TabIndex = 103;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.textBox_did_v);
			this.groupBox1.Controls.Add(this.textBox_power_v);
			this.groupBox1.Controls.Add(this.textBox_channel_v);
			this.groupBox1.Controls.Add(this.label20);
			this.groupBox1.Controls.Add(this.label19);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.button_v_send);
			this.groupBox1.Location = new System.Drawing.Point(180, 328);
			this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
			this.groupBox1.Size = new System.Drawing.Size(240, 169);
			this.groupBox1.TabIndex = 12;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Volatile Configuration Memory";
			// 
			// button_testmode_go
			// 
			this.button_testmode_go.Enabled = false;
			this.button_testmode_go.Image = ((System.Drawing.Image)(resources.GetObject("button_testmode_go.Image")));
			this.button_testmode_go.Location = new System.Drawing.Point(5, 44);
			this.button_testmode_go.Name = "button_testmode_go";
			this.button_testmode_go.Size = new System.Drawing.Size(40, 41);
			this.button_testmode_go.TabIndex = 511;
			this.button_testmode_go.UseVisualStyleBackColor = true;
			this.button_testmode_go.Click += new System.EventHandler(this.button_testmode_go_Click);
			// 
			// button_testmode_lock
			// 
			this.button_testmode_lock.Enabled = false;
			this.button_testmode_lock.Image = ((System.Drawing.Image)(resources.GetObject("button_testmode_lock.Image")));
			this.button_testmode_lock.Location = new System.Drawing.Point(51, 44);
			this.button_testmode_lock.Name = "button_testmode_lock";
			this.button_testmode_lock.Size = new System.Drawing.Size(40, 41);
			this.button_testmode_lock.TabIndex = 511;
			this.button_testmode_lock.UseVisualStyleBackColor = true;
			this.button_testmode_lock.Click += new System.EventHandler(this.button_testmode_lock_Click);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.label12.Location = new System.Drawing.Point(5, 88);
			this.label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(17, 9);
			this.label12.TabIndex = 505;
			this.label12.Text = "GO";
			this.label12.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.label14.Location = new System.Drawing.Point(96, 88);
			this.label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(56, 18);
			this.label14.TabIndex = 505;
			this.label14.Text = "SEND\r\nREPEATEDLY";
			// 
			// button_send_continously
			// 
			this.button_send_continously.Enabled = false;
			this.button_send_continously.Image = ((System.Drawing.Image)(resources.GetObject("button_send_continously.Image")));
			this.button_send_continously.Location = new System.Drawing.Point(96, 44);
			this.button_send_continously.Margin = new System.Windows.Forms.Padding(2);
			this.button_send_continously.Name = "button_send_continously";
			this.button_send_continously.Size = new System.Drawing.Size(40, 41);
			this.button_send_continously.TabIndex = 24;
			this.button_send_continously.UseVisualStyleBackColor = true;
			this.button_send_continously.Click += new System.EventHandler(this.button_send_continously_Click);
			// 
			// comboBox_testmodes
			// 
			this.comboBox_testmodes.Enabled = false;
			this.comboBox_testmodes.FormattingEnabled = true;
			this.comboBox_testmodes.Location = new System.Drawing.Point(5, 18);
			this.comboBox_testmodes.Margin = new System.Windows.Forms.Padding(2);
			this.comboBox_testmodes.Name = "comboBox_testmodes";
			this.comboBox_testmodes.Size = new System.Drawing.Size(131, 21);
			this.comboBox_testmodes.TabIndex = 11;
			this.comboBox_testmodes.MouseEnter += new System.EventHandler(this.comboBox_testmodes_MouseEnter);
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.label15.Location = new System.Drawing.Point(49, 88);
			this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(26, 9);
			this.label15.TabIndex = 505;
			this.label15.Text = "LOCK";
			this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// groupBox3
			// 
			this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox3.Controls.Add(this.labelRSSIByte);
			this.groupBox3.Controls.Add(this.labelRSSIDMB);
			this.groupBox3.Controls.Add(this.button_getRSSI);
			this.groupBox3.Controls.Add(this.label15);
			this.groupBox3.Controls.Add(this.comboBox_testmodes);
			this.groupBox3.Controls.Add(this.button_send_continously);
			this.groupBox3.Controls.Add(this.label14);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.label12);
			this.groupBox3.Controls.Add(this.button_testmode_lock);
			this.groupBox3.Controls.Add(this.button_testmode_go);
			this.groupBox3.Location = new System.Drawing.Point(6, 328);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(169, 169);
			this.groupBox3.TabIndex = 515;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Test Modes && RSSI";
			// 
			// labelRSSIByte
			// 
			this.labelRSSIByte.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelRSSIByte.Location = new System.Drawing.Point(51, 131);
			this.labelRSSIByte.Name = "labelRSSIByte";
			this.labelRSSIByte.Size = new System.Drawing.Size(40, 15);
			this.labelRSSIByte.TabIndex = 513;
			this.labelRSSIByte.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelRSSIDMB
			// 
			this.labelRSSIDMB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelRSSIDMB.Location = new System.Drawing.Point(51, 112);
			this.labelRSSIDMB.Name = "labelRSSIDMB";
			this.labelRSSIDMB.Size = new System.Drawing.Size(40, 15);
			this.labelRSSIDMB.TabIndex = 513;
			this.labelRSSIDMB.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// button_getRSSI
			// 
			this.button_getRSSI.Enabled = false;
			this.button_getRSSI.Image = ((System.Drawing.Image)(resources.GetObject("button_getRSSI.Image")));
			this.button_getRSSI.Location = new System.Drawing.Point(5, 109);
			this.button_getRSSI.Name = "button_getRSSI";
			this.button_getRSSI.Size = new System.Drawing.Size(40, 40);
			this.button_getRSSI.TabIndex = 512;
			this.button_getRSSI.UseVisualStyleBackColor = true;
			this.button_getRSSI.Click += new System.EventHandler(this.buttonGetRSSI_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.label3.Location = new System.Drawing.Point(94, 133);
			this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(22, 12);
			this.label3.TabIndex = 505;
			this.label3.Text = "Dec";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.label2.Location = new System.Drawing.Point(96, 114);
			this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 12);
			this.label2.TabIndex = 505;
			this.label2.Text = "dBm";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F);
			this.label1.Location = new System.Drawing.Point(22, 152);
			this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(23, 9);
			this.label1.TabIndex = 505;
			this.label1.Text = "RSSI";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(8, 501);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(137, 50);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 516;
			this.pictureBox1.TabStop = false;
			// 
			// picture_dummy_connected
			// 
			this.picture_dummy_connected.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_connected.Image")));
			this.picture_dummy_connected.Location = new System.Drawing.Point(575, 161);
			this.picture_dummy_connected.Name = "picture_dummy_connected";
			this.picture_dummy_connected.Size = new System.Drawing.Size(28, 28);
			this.picture_dummy_connected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picture_dummy_connected.TabIndex = 512;
			this.picture_dummy_connected.TabStop = false;
			this.picture_dummy_connected.Visible = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(180, 508);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(175, 34);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 517;
			this.pictureBox2.TabStop = false;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// picture_dummy_rts_lock
			// 
			this.picture_dummy_rts_lock.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_rts_lock.Image")));
			this.picture_dummy_rts_lock.Location = new System.Drawing.Point(537, 161);
			this.picture_dummy_rts_lock.Name = "picture_dummy_rts_lock";
			this.picture_dummy_rts_lock.Size = new System.Drawing.Size(28, 28);
			this.picture_dummy_rts_lock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picture_dummy_rts_lock.TabIndex = 512;
			this.picture_dummy_rts_lock.TabStop = false;
			this.picture_dummy_rts_lock.Visible = false;
			// 
			// panel_CRLF
			// 
			this.panel_CRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_CRLF.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panel_CRLF.Controls.Add(this.radioButton_LF);
			this.panel_CRLF.Controls.Add(this.radioButton_CR);
			this.panel_CRLF.Controls.Add(this.radioButton_NONE);
			this.panel_CRLF.Controls.Add(this.radioButton_CRLF);
			this.panel_CRLF.Location = new System.Drawing.Point(450, 525);
			this.panel_CRLF.Name = "panel_CRLF";
			this.panel_CRLF.Size = new System.Drawing.Size(235, 22);
			this.panel_CRLF.TabIndex = 600;
			// 
			// radioButton_LF
			// 
			this.radioButton_LF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButton_LF.AutoSize = true;
			this.radioButton_LF.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.radioButton_LF.Location = new System.Drawing.Point(198, 3);
			this.radioButton_LF.Name = "radioButton_LF";
			this.radioButton_LF.Size = new System.Drawing.Size(34, 16);
			this.radioButton_LF.TabIndex = 40;
			this.radioButton_LF.Text = "LF";
			this.radioButton_LF.UseVisualStyleBackColor = true;
			this.radioButton_LF.CheckedChanged += new System.EventHandler(this.radioButton_LF_CheckedChanged);
			// 
			// radioButton_CR
			// 
			this.radioButton_CR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButton_CR.AutoSize = true;
			this.radioButton_CR.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.radioButton_CR.Location = new System.Drawing.Point(155, 3);
			this.radioButton_CR.Name = "radioButton_CR";
			this.radioButton_CR.Size = new System.Drawing.Size(37, 16);
			this.radioButton_CR.TabIndex = 30;
			this.radioButton_CR.Text = "CR";
			this.radioButton_CR.UseVisualStyleBackColor = true;
			this.radioButton_CR.CheckedChanged += new System.EventHandler(this.radioButton_CR_CheckedChanged);
			// 
			// radioButton_NONE
			// 
			this.radioButton_NONE.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButton_NONE.AutoSize = true;
			this.radioButton_NONE.Checked = true;
			this.radioButton_NONE.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.radioButton_NONE.Location = new System.Drawing.Point(43, 3);
			this.radioButton_NONE.Name = "radioButton_NONE";
			this.radioButton_NONE.Size = new System.Drawing.Size(50, 16);
			this.radioButton_NONE.TabIndex = 10;
			this.radioButton_NONE.TabStop = true;
			this.radioButton_NONE.Text = "NONE";
			this.radioButton_NONE.UseVisualStyleBackColor = true;
			this.radioButton_NONE.CheckedChanged += new System.EventHandler(this.radioButton_NONE_CheckedChanged);
			// 
			// radioButton_CRLF
			// 
			this.radioButton_CRLF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButton_CRLF.AutoSize = true;
			this.radioButton_CRLF.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F);
			this.radioButton_CRLF.Location = new System.Drawing.Point(99, 3);
			this.radioButton_CRLF.Name = "radioButton_CRLF";
			this.radioButton_CRLF.Size = new System.Drawing.Size(50, 16);
			this.radioButton_CRLF.TabIndex = 20;
			this.radioButton_CRLF.Text = "CR LF";
			this.radioButton_CRLF.UseVisualStyleBackColor = true;
			this.radioButton_CRLF.CheckedChanged += new System.EventHandler(this.radioButton_CRLF_CheckedChanged);
			// 
			// Form1
			// 
			this.AllowDrop = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(717, 576);
			this.Controls.Add(this.panel_CRLF);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.groupBox_nonv);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.toolStripSecond);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.toolStripFirst);
			this.Controls.Add(this.picture_dummy_rts_lock);
			this.Controls.Add(this.picture_dummy_connected);
			this.Controls.Add(this.picture_dummy_padlock_locked);
			this.Controls.Add(this.picture_dummy_icon_sc_brown);
			this.Controls.Add(this.richTextBox_terminal);
			this.Controls.Add(this.textBox_terminal);
			this.Controls.Add(this.button_terminalSend);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximumSize = new System.Drawing.Size(725, 9999);
			this.MinimumSize = new System.Drawing.Size(725, 519);
			this.Name = "Form1";
			this.Text = "RC232-CCT";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Form1_DragDrop);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Form1_DragEnter);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.groupBox_nonv.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView_nonv)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_icon_sc_brown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_padlock_locked)).EndInit();
			this.toolStripFirst.ResumeLayout(false);
			this.toolStripFirst.PerformLayout();
			this.toolStripSecond.ResumeLayout(false);
			this.toolStripSecond.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_connected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picture_dummy_rts_lock)).EndInit();
			this.panel_CRLF.ResumeLayout(false);
			this.panel_CRLF.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	

        /// <summary>
        /// Makes all necesary initializations when the form is loaded.
        /// Restores the application settings, fills the list of available COM-ports,
        /// lists the available module models and attaches the hint handlers to the controls.
        /// </summary>
		private void Form1_Load(System.Object sender, System.EventArgs e){
			// Resource set of embedded text files, used here for the terminal's startup text.
			ResourceManager resources = new ResourceManager("WelreVia.MyResources", Assembly.GetExecutingAssembly());
			string[] comPortList;
			int i;
			// The port list is read before the settings are restored, and
			// RestoreApplicationsSettings may end the application.
			comPortList = Misc.connection.GetAvailablePorts();
			// May show the licence splash and call Application.Exit when the user declines it.
			this.RestoreApplicationsSettings();
			// for decimal point "." instead of comma ","
			System.Threading.Thread.CurrentThread.CurrentCulture = 
				System.Globalization.CultureInfo.CreateSpecificCulture("en");
			// Both file dialogs start in the working directory until the user picks another.
			this.openFileDialog1.InitialDirectory = Environment.CurrentDirectory;
			this.saveFileDialog1.InitialDirectory = Environment.CurrentDirectory;

			// This text stays until the first Connect, where ClearTerminalFromStartupMessage
			// removes it.
			this.richTextBox_terminal.Text = (System.String)resources.GetObject("TerminalStartup.TextFile");
            // Sorted as strings, so for example COM10 comes before COM2 and the first entry
            // becomes the default.
            Array.Sort(comPortList);
            this.toolStripComboBoxPortName.Items.AddRange(comPortList);
            // With no ports found the port box stays empty and Connect gets an empty port name.
            if (comPortList.Length > 0) {
                this.toolStripComboBoxPortName.Text = comPortList[0];
            }
            this.toolStripComboBoxBaudRate.Text = "19200";
			this.Text = Constant.APP_CAPTION;
			// Starts empty so the loop below adds nothing if listing fails in another way.
			string[] availableModels = new String[0];
			try{
				availableModels = this.ListAvailableModels();
			}
			catch(DirectoryNotFoundException exc){
				// Without the module data directory nothing can be configured, so the application
				// exits.
				RCDialogBoxControl.ShowError(this, exc.Message + Constant.MSG_ERR_MODULES_DIR_NOT_FOUND_2);
				Application.Exit();
				return;
			}
			// One Load Factory Settings submenu entry per model file. The click handler uses the
			// entry's text as the model name.
			for (i=0; i<availableModels.Length; i++){
				ToolStripMenuItem item = new ToolStripMenuItem();
				item.Text = availableModels[i];
				item.Click += new EventHandler(this.ToolStripMenuItem_ClickEH_LoadDefaults);
				this.loadDefaultsToolStripMenuItem.DropDownItems.Add(item);
			}
			// The three volatile-memory boxes show their model hint on hover and on focus.
			this.textBox_channel_v.MouseEnter += new EventHandler(this.textBox_MouseEnter_showHintInToolStripEH);
			this.textBox_did_v.MouseEnter += new EventHandler(this.textBox_MouseEnter_showHintInToolStripEH);
			this.textBox_power_v.MouseEnter += new EventHandler(this.textBox_MouseEnter_showHintInToolStripEH);
			this.textBox_channel_v.Enter += new EventHandler(this.textBox_Enter_showHintInToolStripEH);
			this.textBox_did_v.Enter += new EventHandler(this.textBox_Enter_showHintInToolStripEH);
			this.textBox_power_v.Enter += new EventHandler(this.textBox_Enter_showHintInToolStripEH);
			// On leaving a box, an invalid value is replaced by the one stored when the box was
			// entered.
			this.textBox_channel_v.Leave += new EventHandler(this.textBox_Leave_putLastValueEH);
			this.textBox_did_v.Leave += new EventHandler(this.textBox_Leave_putLastValueEH);
			this.textBox_power_v.Leave += new EventHandler(this.textBox_Leave_putLastValueEH);
			// Esc restores the old value and Enter moves focus on.
			this.textBox_channel_v.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress_ValidateEH);
			this.textBox_did_v.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress_ValidateEH);
			this.textBox_power_v.KeyPress += new KeyPressEventHandler(this.textBox_KeyPress_ValidateEH);
			// Only the form's direct children get this handler, so controls nested in group boxes
			// or panels do not clear the status strip on leave.
			for (i=0; i<Controls.Count; i++){
				Controls[i].MouseLeave += new EventHandler(this.control_MouseLeave_cleanStatusStrip_EH);
			}
			// Hints are set first, then ProcessAppSettings removes them again when the user has
			// turned hints off.
			this.ToolTipInitialize();
			this.ProcessAppSettings();
		}

		/// <summary>
		/// Returns the model names as the module data file names without extension, sorted. Throws
		/// DirectoryNotFoundException when the directory is missing, and Form1_Load handles that.
		/// </summary>
		private string[] ListAvailableModels(){
			String searchPattern = "*" + Constant.PATH_POSTFIX_MODULE_DATA; // like "*.rmd";
			string[] filePaths = Directory.GetFiles(Constant.PATH_DIR_MODULE_DATA, searchPattern);
			for (int i=0; i<filePaths.Length; i++){
				FileInfo fileInfo = new FileInfo(filePaths[i]);
				// Cuts the name at the first occurrence of its extension. For example "ModelA.rmd"
				// with extension ".rmd" becomes "ModelA".
				filePaths[i] = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf(fileInfo.Extension));
			}
			Array.Sort(filePaths);
			return filePaths;
		}

		/** \brief Method is called when connecting to pick up control of COM-port
		 * 
		 * The chosen COM-port is opened with the baud-rate chosen on the user interface and the module is reset.
		 * Before the device is connected the terminal is cleared from the opening welcome text if that is still pending.
		 */
		private void Connect(){
			// Used only to reset the connect button image.
			ResourceManager resources = new ResourceManager(typeof(Form1));
			this.ClearTerminalFromStartupMessage();
			// Baud rate and port name must be set before Open. A non-numeric baud text throws
			// here, before the port is touched, and the caller shows the connect error.
			Misc.connection.BaudRate = Convert.ToInt32(this.toolStripComboBoxBaudRate.Text);
			Misc.connection.PortName = this.toolStripComboBoxPortName.Text;
			// If Open throws, isConnected stays false and the controls are left as they were.
			Misc.connection.Open();
			// Reset right after opening so the module starts in a known state.
			Misc.connection.Reset();
			this.toolStripLabelConnection.Text = Constant.LABEL_TXT_CONNECTED;
			this.toolStripButtonConnect.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_connected.Image")));
			Misc.isConnected = true;
			// CONNECT locks the port and baud settings, then MODE_TERMINAL sets the terminal-mode
			// controls.
			this.InterfaceEnabler(InterfaceEnablerVariants.CONNECT);
			this.InterfaceEnabler(InterfaceEnablerVariants.MODE_TERMINAL);
			// The caption gets the port prefix, for example "@COM3 " followed by the application
			// caption.
			this.Text = "@" + this.toolStripComboBoxPortName.Text + " " + Constant.APP_CAPTION;
			this.textBox_terminal.Focus();
		}

		/** \brief Is a function that runs when user disconnects the module which clears all settings made by user.
		 * 
		 * Settings that were checked and values that were entered to module controller via user controlled interface are cleared.
		 * COM-port released and can be used by other software tools. Method is called when pressing 'disconnect from module' button.
		 */
		private void Disconnect(){
			ResourceManager resources = new ResourceManager(typeof(Form1));
			// Ends any wait for a byte still in progress. The interrupted handler then sees
			// WaitingInterruptedException and stays quiet.
			Misc.connection.InterruptWaitingForByte();
			// A running testmode is switched off by its own off sequence while the port is still
			// open.
			if(Misc.currentTestmode != null){
				Misc.connection.Sequence(Misc.currentTestmode.SequenceOff);
				Misc.currentTestmode = null;
			}
			this.IsTestmodeLocked = false;
			Misc.connection.Reset();
			Misc.connection.Close();
			// With module data cleared, CheckIfEnteredValueIsValid accepts any value from 0 to 255
			// until a module is loaded again.
			Misc.moduleData = null;
			this.toolStripLabelConnection.Text = Constant.LABEL_TXT_DISCONNECTED;
			this.toolStripButtonConnect.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonConnect.Image")));
			Misc.isConnected = false;
			this.InterfaceEnabler(InterfaceEnablerVariants.DISCONNECT);
			this.Text = Constant.APP_CAPTION;
			// Both memory copies are dropped, so saving to file or to the module reports that no
			// configuration is loaded.
			Misc.configMemWork = null;
			Misc.configMemModule = null;
			this.ClearControls();
			// Stops the repeat timer, which would otherwise keep trying to send on a closed port.
			this.SendContinously = false;
			this.labelRSSIByte.Text = "";
			this.labelRSSIDMB.Text = "";
		}

		/** \brief Method is called when pressing the connect button.
		 * Connects to the module, or disconnects from it when already connected.
		 */
		private void button_connect_Click(System.Object sender, System.EventArgs e){
			// The same button toggles, with isConnected deciding which way.
			try{
				if(!Misc.isConnected){ this.Connect(); }
				else{ this.Disconnect(); }
			}
			catch(Exception exc){
				// Any connect or disconnect failure only shows an error, and the connected state
				// stays as it was before the failing step.
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n\n" + exc.Message);
			}
		}

		private void timer_teminal_Tick(System.Object sender, System.EventArgs e){
			// The formatter's display queue. Segments are taken out until it is empty, one tick
			// handling any number of them.
			Queue _queue = TerminalRTFFormater.LinesToDisplay;
			while(_queue.Count > 0){
				TerminalRTFText _terminalRTFText = (TerminalRTFText)_queue.Dequeue();
				// The caret goes to the end so the newline appended below lands after all existing
				// text.
				this.richTextBox_terminal.SelectionStart = this.richTextBox_terminal.TextLength;
				Int32 _indexLastEOL = this.richTextBox_terminal.Text.LastIndexOf(_NL);
				// When the format changes and the text does not already end in a newline, a
				// newline is added so sent and received text never share a line. For example,
				// received "OK" followed by a sent segment gives "OK\n" before the sent text.
				if((Misc.terminalsLastFormat != _terminalRTFText.Format) &&
					(_indexLastEOL != this.richTextBox_terminal.TextLength - 1)){
					this.richTextBox_terminal.AppendText(_NL);
				}
				// When there is no newline yet (LastIndexOf returns -1), the selection starts at
				// the beginning of the whole text. Otherwise it starts right after the last
				// newline, at the beginning of the last line.
				if(this.richTextBox_terminal.Text.LastIndexOf(_NL) < 0){
					this.richTextBox_terminal.SelectionStart = 0;
				}
				else{
					this.richTextBox_terminal.SelectionStart = this.richTextBox_terminal.Text.LastIndexOf(_NL) + 1;
				}
				// Selects the last line, up to 100 characters from its start. The text assigned to
				// SelectedText below replaces that selection, so a segment rewrites the current
				// last line instead of appending to it.
				this.richTextBox_terminal.SelectionLength = 100;
				// The background colour is chosen by direction: received, sent, or white for any
				// other format.
				switch(_terminalRTFText.Format){
					case TerminalRTFTextFormat.RECEIVED:
						this.richTextBox_terminal.SelectionBackColor = Constant.COLOR_TERMINAL_TEXT_RECEIVED_BACK;
						break;
					case TerminalRTFTextFormat.SENT:
						this.richTextBox_terminal.SelectionBackColor = Constant.COLOR_TERMINAL_TEXT_SEND_BACK;
						break;
					default:
						this.richTextBox_terminal.SelectionBackColor = Color.White;
						break;
				}
				this.richTextBox_terminal.SelectedText = _terminalRTFText.Text;
				// A newline follows exactly those segments marked LineFull.
				if(_terminalRTFText.LineFull){
					this.richTextBox_terminal.AppendText(_NL);
				}
				// Remembered for the format-change check on the next segment.
				Misc.terminalsLastFormat = _terminalRTFText.Format;

				// Scrolls only when the line count changes, so bytes added to the same line do not
				// move the view.
				if(this.richTextBox_terminal.Lines.Length != LinesLast){
					Int32 _caretPositionForView;
					// The caret goes to the last character, or to 0 when the box is empty, so
					// ScrollToCaret shows the bottom.
					if(this.richTextBox_terminal.TextLength > 0){
						_caretPositionForView = this.richTextBox_terminal.TextLength - 1;
					}
					else{
						_caretPositionForView = 0;
					}
					this.richTextBox_terminal.SelectionStart = _caretPositionForView;
					this.richTextBox_terminal.SelectionLength = 0;
					this.richTextBox_terminal.ScrollToCaret();
					LinesLast = this.richTextBox_terminal.Lines.Length;
				}
			}
		}

		/// <summary>
		/// Enter in the terminal line sends it. Other keys are typed normally.
		/// </summary>
		private void textBox_terminal_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e){
			if(e.KeyChar == '\r'){
				try{
					// Sends the parsed line plus the chosen line ending. Clear runs only when
					// nothing threw.
					this.SendFromTerminalLine(this.textBox_terminal.Text);
					this.textBox_terminal.Clear();
				}
				catch(Exception exc){
					// The line is cleared only after a successful send. On failure, the part of
					// the line matching the exception message, if any, is selected.
					if(this.textBox_terminal.Text.IndexOf(exc.Message) >= 0){
						this.textBox_terminal.SelectionStart = this.textBox_terminal.Text.IndexOf(exc.Message);
						this.textBox_terminal.SelectionLength = exc.Message.Length;
					}
				}
			}
		}

		/** \brief Method is called when setting operating mode to configuration mode.
		 * 
		 * Puts the module into configuration mode and enables the configuration controls.
		 */
		private void button_mode_config_Click(System.Object sender, System.EventArgs e){
			// The prompt dialog is non-modal so the window keeps running while the connection
			// waits. The finally block always closes it.
			RCDialogBoxControl dial = new RCDialogBoxControl(Constant.DIALOG_PROMPT, "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.MODULE_PROMPT, true);
			dial.Show(this);
			this.Focus();
			try{
				// Disabled during the wait so a second click cannot start another switch.
				// MODE_TERMINAL turns it back on after a failure.
				this.toolStripButtonConfigurationMode.Enabled = false;
				// Blocks until the module answers or the timeout ends. The named failures below
				// are told apart.
				Misc.connection.SeqGoToConfigurationMode(Constant.TIMEOUT_GO_TO_CONFIG_MODE);
				this.InterfaceEnabler(InterfaceEnablerVariants.MODE_CONFIGURATION);
				this.button_nonv_load.Focus();
			}
			catch(WaitingForByteTimeoutException){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_TIMEOUT);
				// After each failure the controls go back to terminal mode, matching the state the
				// module was left in.
				this.InterfaceEnabler(InterfaceEnablerVariants.MODE_TERMINAL);
			}
			catch(OtherCharacterThanPromptReceivedException){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_OTHER_THAN_PROMPT);
				this.InterfaceEnabler(InterfaceEnablerVariants.MODE_TERMINAL);
			}
			catch(WaitingInterruptedException){
				// Raised when Disconnect interrupts the wait, so no message is shown.
				this.InterfaceEnabler(InterfaceEnablerVariants.MODE_TERMINAL);
			}
			catch(Exception exc) {
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONFIGMODE + "\n\n" + exc.Message);
				this.InterfaceEnabler(InterfaceEnablerVariants.MODE_TERMINAL);
			}
			finally{
				dial.Close();
			}
		}

		/** \brief Timer that reads RTS pin level.
		 * 
		 * Timer that reads and identifies the RTS pinout state.
		 */
		private void timer_rts_Tick(System.Object sender, System.EventArgs e){
			// Any failure reading the pin, for example with no port open, shows "HUH?" instead of
			// stopping the timer.
			try{
				if(Misc.connection.RTSPinState == Galnetia.PinState.LOW){
					this.toolStripLabelRTSLineState.Text = "LOW";
				}
				else{
					this.toolStripLabelRTSLineState.Text = "HIGH";
				}
			}
			catch(Exception){
				this.toolStripLabelRTSLineState.Text = "HUH?";
			}
		}
		
		/// <summary>
		/// Enter in the port box connects at once. These boxes are disabled while connected, so
		/// this runs only when disconnected.
		/// </summary>
		private void comboBox_com_port_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e){
			if(e.KeyChar == '\r'){
				try{
					this.Connect();
				}
				catch(Exception exc){
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n\n" + exc.Message);
				}
			}
		}

		/// <summary>
		/// Same as the port box: Enter connects with the current port and baud.
		/// </summary>
		private void comboBox_baud_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e){
			if(e.KeyChar == '\r'){
				try{
					this.Connect();
				}
				catch(Exception exc){
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n\n" + exc.Message);
				}
			}
		}

		/** \brief Method is called when setting terminal mode.
		 * 
		 * Switches off a running testmode, releases the testmode lock and resets the module.
		*/
		private void button_mode_terminal_Click(System.Object sender, System.EventArgs e){
			try{
				// The running testmode is switched off before the reset so the module does not
				// keep it running.
				if(Misc.currentTestmode != null){
					Misc.connection.Sequence(Misc.currentTestmode.SequenceOff);
					Misc.currentTestmode = null;
				}
				// Terminal mode always releases the testmode lock, so the volatile send no longer
				// starts a testmode.
				this.IsTestmodeLocked = false;
				Misc.connection.Reset();
				this.InterfaceEnabler(InterfaceEnablerVariants.MODE_TERMINAL);
				// The RSSI labels are cleared because the reading belonged to configuration mode.
				this.labelRSSIByte.Text = "";
				this.labelRSSIDMB.Text = "";
			}
			catch(Exception exc){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_UNEXPECTED + "\n\n" + exc.Message);
			}
		}

		private void PrepareTestmodes(){
			// The TESTMODE NUMBER entry gives the count. Testmodes are numbered from 1, so a count
			// of 3 gives testmodes 1, 2 and 3.
			byte numberOfTestmodes = (byte)(Misc.moduleData.GetValue("TESTMODE", "NUMBER"));
			for(byte i=0; i < numberOfTestmodes; i++){
				Testmode testmode = new Testmode();
				testmode.Number = (byte)(i + 1);
				testmode.Name = (string)(Misc.moduleData.GetValue("TESTMODE", testmode.Number, "NAME"));
				// NAME and both sequences are required. A failing lookup throws out of
				// PrepareTestmodes and into the load handler.
				testmode.SequenceOn = (string)(Misc.moduleData.GetValue("TESTMODE", testmode.Number, "SEQUENCE_ON"));
				testmode.SequenceOff = (string)(Misc.moduleData.GetValue("TESTMODE", testmode.Number, "SEQUENCE_OFF"));
				// HINT and DURATION are optional, each in its own try; a missing one keeps whatever
				// Testmode starts with.
				try{
					testmode.Hint = (string)(Misc.moduleData.GetValue("TESTMODE", testmode.Number, "HINT"));
				}
				catch(Exception){}
				try{
					testmode.Duration = (int)(Misc.moduleData.GetValue("TESTMODE", testmode.Number, "DURATION"));
				}
				catch(Exception){}
				// The Testmode object itself is the combo item, and GO, LOCK and the tooltip read
				// it back from SelectedItem.
				this.comboBox_testmodes.Items.Add(testmode);
			}
			// The first testmode is preselected, so GO works without a choice. An empty list
			// leaves nothing selected.
			if(this.comboBox_testmodes.Items.Count > 0){
				this.comboBox_testmodes.SelectedIndex = 0;
			}
		}

		private void PrepareDataGrid(){
			// Only the addresses listed as editable get a row, in the order given by the module
			// data.
			byte[] editableCells = (byte[])Misc.moduleData.GetValue("EDITABLE_CELLS");
			Boolean _addressTooltipAlreadyShowed = false;
			Int32 _advMode;
			try{
				// Address of the first advanced cell, or -1 when the module data has none.
				_advMode = (byte)Misc.moduleData.GetValue("ADVANCED_CELL_ADDRESS");
			}
			catch(Exception){
				_advMode = -1;
			}
			// Builds one grid row per editable address, with name, factory value and hints, and
			// records the status-bar hint for each address.
			for(int i = 0; i < editableCells.Length; i++){
				byte _cellAddress = editableCells[i];
				String _name = (string)(Misc.moduleData.GetValue("M", _cellAddress, "NAME"));
				String _hints;
				try{
					_hints = (string)(Misc.moduleData.GetValue("M", _cellAddress, "HINT"));
				}
				catch(Exception){
					_hints = Constant.HINT_NO_HINT;
				}
				// Status-bar text listing the allowed values. The hover handler looks it up by
				// address.
				String _statusHints = Misc.moduleData.GetTextWithAllowedValues(_cellAddress);
				byte _default = (byte)(Misc.moduleData.GetValue("M", _cellAddress, "DEF"));
				DataGridViewRow _row;
				Int32 _index = this.dataGridView_nonv.Rows.Add();
				_row = this.dataGridView_nonv.Rows[_index];
				// The hidden column keeps the address as a byte. Reading, writing and validating
				// the grid all depend on this value.
				_row.Cells[0].Value = _cellAddress;
				_row.Cells[1].Value = "0x" + Galnetia.Parser.IntToHexString(_cellAddress);
				_row.Cells[2].Value = _name + " [ " + _default + " , 0x" + Galnetia.Parser.IntToHexString(_default) + " ]";
				_row.Cells[1].ToolTipText = _hints;
				_row.Cells[2].ToolTipText = _hints;
				_row.Cells[3].ToolTipText = _hints;
				_row.Cells[4].ToolTipText = _hints;
				// Once the advanced address is reached the flag stays set, so that row and every
				// later row get the advanced colour. For example, with editable cells 0, 1, 2, 5
				// and advanced address 2, rows 2 and 5 are coloured.
				if(_advMode >= 0 && _cellAddress == _advMode){
					_addressTooltipAlreadyShowed = true;
				}
				if(_addressTooltipAlreadyShowed == true){
					for(int j = 0; j < _row.Cells.Count; j++){
						_row.Cells[j].Style.BackColor = Constant.COLOR_ADVANCED_ROWS_BACK;
					}
				}
				// Hashtable.Add throws on a duplicate address, so ClearControls must empty the
				// table before the grid is rebuilt.
				Misc.hashStatusStripHints.Add(_cellAddress, _statusHints);
				// The three volatile boxes reuse the hints of the matching non-volatile cells.
				if(_cellAddress == Galnetia.PARAM_ADDR.RF_CHANNEL){
					Misc.hintInStatusBarForTextBoxChannelV = _statusHints;
				}
				else if(_cellAddress == Galnetia.PARAM_ADDR.DESTINATION_ID){
					Misc.hintInStatusBarForTextBoxDestinationIDV = _statusHints;
				}
				else if(_cellAddress == Galnetia.PARAM_ADDR.RF_POWER){
					Misc.hintInStatusBarForTextBoxPowerV = _statusHints;
				}
			}
			// Scroll bars are turned on only once rows exist. ClearControls turns them off again.
			this.dataGridView_nonv.ScrollBars = ScrollBars.Vertical;
		}

		private void FillControlsFromConfiguration(Galnetia.ConfigurationMemory _configMem){
			// Each row's Dec and Hex cells are refilled from the memory at the row's hidden
			// address.
			for(int i = 0; i < this.dataGridView_nonv.RowCount; i++){
				byte _memAddress = (byte)dataGridView_nonv[0, i].Value;
				this.dataGridView_nonv[3, i].Value = Convert.ToString(_configMem[_memAddress]);
				this.dataGridView_nonv[4, i].Value = "0x" + Galnetia.Parser.IntToHexString(_configMem[_memAddress]);
			}
			this.toolStripLabelDeviceModel.Text = _configMem.GetDeviceModel();
			this.toolStripLabelHardware.Text = _configMem.GetHardwareVersion();
			this.toolStripLabelFirmware.Text = _configMem.GetFirmwareVersion();
			// Shows which module data file, and which version of it, is shaping the grid.
			this.toolStripLabelModelData.Text = Misc.moduleData.DeviceModel + " / v" + Misc.moduleData.FileVersion;
			// The volatile boxes are filled only when empty, so values the user typed survive a
			// reload. ClearControls empties them before a load from the module.
			if(textBox_channel_v.Text == ""){
				this.textBox_channel_v.Text = Convert.ToString(_configMem[Galnetia.PARAM_ADDR.RF_CHANNEL]);
			}
			if(textBox_did_v.Text == ""){
				this.textBox_did_v.Text = Convert.ToString(_configMem[Galnetia.PARAM_ADDR.DESTINATION_ID]);
			}
			if(textBox_power_v.Text == ""){
				this.textBox_power_v.Text = Convert.ToString(_configMem[Galnetia.PARAM_ADDR.RF_POWER]);
			}
		}

		/// <summary>
		/// Copies only the Dec column into the memory. CellValidatedEH_Nonv keeps the Hex column in
		/// step, so Dec is the value that counts.
		/// </summary>
		private void FillConfigurationFromControls(Galnetia.ConfigurationMemory _configMem){
			for(int i = 0; i < this.dataGridView_nonv.RowCount; i++){
				byte _memAddress = (byte)(dataGridView_nonv[0, i].Value);
				// Cells with no row keep whatever the memory copy already held.
				_configMem[_memAddress] = (byte)Galnetia.Parser.StringOrHexStringToDec(Convert.ToString(dataGridView_nonv[3, i].Value));
			}
		}

		private void LoadConfigurationWithModelChecking(string _filePath){
			String _deviceModel;
			String _exceptionMessage = null;
			// The file is read into a fresh object, so a failing load leaves the working copy
			// untouched.
			Galnetia.ConfigurationMemory _configMemFile = new Galnetia.ConfigurationMemory();
			_configMemFile.LoadFromFile(_filePath);
			_deviceModel = _configMemFile.GetDeviceModel();
			// The file's model must equal the DEVICE_MODEL of the loaded module data. Without
			// module data, or without a model in the file, the null reference becomes the general
			// mismatch exception.
			try{
				if(!_deviceModel.Equals((string)Misc.moduleData.GetValue("DEVICE_MODEL"))){
					_exceptionMessage = Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_1 + "\n\n" + Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_2 + " " + this.toolStripLabelDeviceModel.Text + "\n" + Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD_3 + " " + _deviceModel;
					throw new Galnetia.ModelsDoNotMatchException(_exceptionMessage);
				}
			}
			catch(NullReferenceException){
				throw new Galnetia.ModelsDoNotMatchException(Constant.MSG_ERR_WRONG_MODEL_CONF_LOAD);
			}
			// Only a configuration of the connected model replaces the working one.
			Misc.configMemWork = _configMemFile;
		}

		/// <summary>
		/// Empties everything built by PrepareDataGrid and PrepareTestmodes, so they can run again
		/// without duplicate rows, items or hint keys.
		/// </summary>
		private void ClearControls(){
			this.dataGridView_nonv.Rows.Clear();
			this.toolStripLabelDeviceModel.Text = "";
			this.toolStripLabelHardware.Text = "";
			this.toolStripLabelFirmware.Text = "";
			this.toolStripLabelModelData.Text = Constant.LABEL_NO_MODEL_CONSTRAINTS;
			this.textBox_channel_v.Text = "";
			this.textBox_did_v.Text = "";
			this.textBox_power_v.Text = "";
			Misc.hashStatusStripHints.Clear();
			Misc.hintInStatusBarForTextBoxChannelV = "";
			Misc.hintInStatusBarForTextBoxDestinationIDV = "";
			Misc.hintInStatusBarForTextBoxPowerV = "";
			this.comboBox_testmodes.Items.Clear();
			this.comboBox_testmodes.Text = "";
			// Matches PrepareDataGrid, which turns scroll bars on only after rows are added.
			this.dataGridView_nonv.ScrollBars = ScrollBars.None;
		}

		///**
		// * Method is called when user wants to load the configuration memory from the module.
		// */
		private void button_nonv_load_Click(System.Object sender, System.EventArgs e){
			string _deviceModel;
			string _filePath = null;
			_deviceModel = "";
			// Transfer controls are disabled first. Every exit path below either re-enables them
			// or disconnects.
			this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_START);
			this.ClearControls();
			try{
				// Reads the whole configuration memory into the connection's buffer.
				Misc.connection.SeqLoadConfigurationMemory();
				// Two copies of the same bytes. The module copy stands for what the device holds,
				// the working copy takes edits, and the save handler sends the differences.
				Misc.configMemModule = new Galnetia.ConfigurationMemory();
				Misc.configMemWork = new Galnetia.ConfigurationMemory();
				Misc.configMemModule.LoadFromByteArray(Misc.connection.ConfigurationMemoryBuffer);
				Misc.configMemWork.LoadFromByteArray(Misc.connection.ConfigurationMemoryBuffer);
				_deviceModel = Misc.configMemModule.GetDeviceModel();
				// The module data file is chosen by the model read from the device: directory,
				// model name, then extension.
				_filePath = Constant.PATH_DIR_MODULE_DATA + _deviceModel + Constant.PATH_POSTFIX_MODULE_DATA;
				Misc.moduleData = new Galnetia.ModuleData(_filePath);
				// A version mismatch only warns, and loading goes on with the file as it is.
				if(Misc.moduleData.VersionsMatch(ModuleData.SupportedRMDVersionNumber) == -1){
					RCDialogBoxControl.ShowError(this, Constant.MSG_VERSIONS_DO_NOT_MATCH);
				}
				// The order matters: the grid and the testmodes need moduleData, and filling needs
				// the rows the grid has just created.
				this.PrepareDataGrid();
				this.PrepareTestmodes();
				this.FillControlsFromConfiguration(Misc.configMemWork);
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END);
			}
			catch(FileNotFoundException){
				// Without a model file the grid stays empty, but the controls are re-enabled.
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_NO_FILE_FOR_MODEL_1 + _deviceModel + Constant.MSG_ERR_NO_FILE_FOR_MODEL_2);
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END);
			}
			catch(WaitingForByteTimeoutException){
				// A timeout during the read is taken as a lost module and the connection is
				// dropped.
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION);
				this.Disconnect();
			}
			catch(WaitingInterruptedException){}
			catch(Exception exc){
				// Any other failure re-enables the controls before the exception goes on to the
				// caller.
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END);
				throw exc;
			}
		}

        /// <summary>
        /// Saves the working configuration to a '*.rcc' file.
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
        /// </summary>
		private void saveToFileToolStripMenuItem_Click(System.Object sender, System.EventArgs e){
			// Saving needs a configuration loaded from the module or from a file.
			if(Misc.configMemWork == null){
				RCDialogBoxControl.ShowError(this, Constant.MSG_NO_WORK_CONFIG);
				return;
			}
			// Grid edits are copied in first so the file matches what is on screen.
			this.FillConfigurationFromControls(Misc.configMemWork);
			saveFileDialog1.Filter = "Configuration memory files (*.rcc)|*.rcc|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			if(saveFileDialog1.ShowDialog() == DialogResult.OK){
				try{
					Misc.configMemWork.SaveToFile(saveFileDialog1.FileName);
				}
				catch(Exception exc){
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_SAVE_FILE + "\n\n" + exc.Message);
				}
			}
		}

        /// <summary>
        /// Shows the About dialogue centered on the main window, with the caption,
        /// the about text from the application's resources and the version.
        /// </summary>
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void aboutToolStripMenuItem_Click(System.Object sender, System.EventArgs e){
			RCAboutBoxControl aboutbox = new RCAboutBoxControl();
			ResourceManager resourceAbout = new ResourceManager("WelreVia.MyResources", Assembly.GetExecutingAssembly());
			// Centres the box on the form using integer halves. For example, a 725-pixel form and
			// a 400-pixel box give an x offset of 162.
			Int32 _y = (this.Height - aboutbox.Height) / 2;
			Int32 _x = (this.Width - aboutbox.Width) / 2;
			aboutbox.Location = new Point(this.Location.X + _x, this.Location.Y + _y);
			aboutbox.caption = Constant.ABOUT_CAPTION;
			aboutbox.aboutText = (System.String)resourceAbout.GetObject("About.TextFile");
			aboutbox.version = Constant.APP_VERSION;
			aboutbox.ShowDialog(this);
		}

		///**
		// * Method is called when user wants to send the edited configuration into the module's non-volatile memory.
		// */
		private void button_nonv_save_Click(System.Object sender, System.EventArgs e){
			try{
				// Nothing is sent until a configuration has been loaded.
				if(Misc.configMemWork == null){
					RCDialogBoxControl.ShowError(this, Constant.MSG_NO_WORK_CONFIG);
					return;
				}
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START);
				// The grid is copied into the working copy, which is then compared with the module
				// copy.
				this.FillConfigurationFromControls(Misc.configMemWork);
				// Passes the old and new copies plus the module data's locked cells. A result of 0
				// is reported as identical configurations.
				if(Misc.connection.SeqSendNonVolatileMemoryChanges(Misc.configMemModule, Misc.configMemWork, Misc.moduleData.LockedCells) == 0){
					RCDialogBoxControl.ShowError(this, Constant.MSG_SAMECONFIGS);
				}
				// A clone, so the module copy now stands for what was sent and later edits to the
				// working copy do not change it.
				Misc.configMemModule = Misc.configMemWork.Clone();
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END);
			}
			catch(WaitingForByteTimeoutException){
				// Timeouts and unexpected failures both drop the connection. An interruption by
				// Disconnect stays quiet.
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION);
				this.Disconnect();
			}
			catch(WaitingInterruptedException){}
			catch(Exception){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION);
				this.Disconnect();
			}
		}

        /// <summary>
        /// Loads the configuration. Function also validates if the correct model is being loaded.
        /// </summary>
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void loadFromFileToolStripMenuItem_Click(System.Object sender, System.EventArgs e){
			openFileDialog1.Filter = "Configuration memory files (*.rcc)|*.rcc|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = true;
			// The check and the load both happen inside the try, so a failed model check or a bad
			// file only shows an error.
			if(openFileDialog1.ShowDialog() == DialogResult.OK){
				try{
					if(File.Exists(openFileDialog1.FileName)){
						this.LoadConfigurationWithModelChecking(openFileDialog1.FileName);
						// Runs only after the model check has replaced the working copy.
						this.FillControlsFromConfiguration(Misc.configMemWork);
					}
					else{
						RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_NOFILE);
					}
				}
				catch(Exception exc){
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_LOAD_FILE + "\n\n" + exc.Message);
				}
			}
		}

        /// <summary>
        /// Function Exit closes the application.
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
        /// </summary>
		private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			// Leads to Form1_FormClosing, which shuts the port down.
			Application.Exit();
		}

        /// <summary>
        /// Closing of Windows form. 
        /// Switches off a running testmode, stops the timers, releases the COM-port and saves the application settings.
        /// <param name="Sender">source of the event.</param>
        /// </summary>
		private void Form1_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e) {
			// Any failure during shutdown is swallowed so the settings below are always written.
			try{
				// A running testmode is switched off before the port closes, so the module is not
				// left in it.
				if(Misc.currentTestmode != null){
					Misc.connection.Sequence(Misc.currentTestmode.SequenceOff);
				}
				// All three timers stop first, so no tick uses the port while it closes.
				this.timer_rts.Enabled = false;
				this.timer_send_continously.Enabled = false;
				this.timer_teminal.Enabled = false;
				Misc.connection.Reset();
				Misc.connection.Close();
			}
			catch(Exception){}
			AppSettings.SaveToFile();		// savely end of the application settings
		}


		/// <summary>
        /// The function sends channel, output power and destination address into the volatile memory when user clicks on the button 'Send'. 
        /// If the testmode is locked, the selected testmode is run afterwards.
        /// </summary>
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void button_v_send_Click(System.Object sender, System.EventArgs e){
			Testmode testmode = null;
			try{
				// All three values are parsed before any control changes. A bad value only shows
				// the valid-value message, and the controls stay enabled.
				byte _channelByte = (byte) Galnetia.Parser.StringOrHexStringToDec(textBox_channel_v.Text);
				byte _powerByte = (byte) Galnetia.Parser.StringOrHexStringToDec(textBox_power_v.Text);
				byte _destinationByte = (byte) Galnetia.Parser.StringOrHexStringToDec(textBox_did_v.Text);
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START);
				// Sends channel, power and destination address to volatile memory in one sequence.
				Misc.connection.SeqSendVolatileMemory(_channelByte, _powerByte, _destinationByte);
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END);
				// With the lock on, the selected testmode runs right after each volatile send.
				if(this.IsTestmodeLocked){
					testmode = (Testmode)this.comboBox_testmodes.SelectedItem;
					if(testmode != null){
						this.RunTestmodeWithTimelimitChecking(testmode);
					}
				}
			}
			catch(WaitingForByteTimeoutException){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_PROBLEM_WITH_LOADING_OR_SENDING_CONFIGURATION);
				this.Disconnect();
			}
			catch(CouldNotParseException){
				// Parse failures and values above 255 give the same message.
				RCDialogBoxControl.ShowError(this, Constant.MSG_PUT_VALID_VALUE);
			}
			catch(Over255Exception){
				RCDialogBoxControl.ShowError(this, Constant.MSG_PUT_VALID_VALUE);
			}
			catch(Exception exc){
				// Controls are re-enabled before other exceptions go on to the caller.
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END);
				throw exc;
			}
		}

		private void timer_send_continously_Tick(System.Object sender, System.EventArgs e) {
			try{
				// Sends only while the terminal line is enabled, which is in terminal mode while
				// connected. In configuration mode the timer keeps ticking but sends nothing.
				if(this.textBox_terminal.Enabled){
					// An empty snapshot sends the default repeat sequence, and other text is
					// parsed like a terminal line.
					if(String.Equals(this.sendContinouslyText, "")){
						Misc.connection.Sequence(Galnetia.Parser.Parse(Constant.SEQ_SEND_CONTINOUSLY));
					}
					else{
						Misc.connection.Sequence(Galnetia.Parser.Parse(this.sendContinouslyText));
					}
				}
			}
			catch(Exception){}
		}

        /// <summary>
        /// Switches the repeated sending of the terminal text on or off.
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
        /// </summary>
		private void button_send_continously_Click(System.Object sender, System.EventArgs e){
			if(this.SendContinously == false){
				// The line is copied when repeating starts. The line itself is left unchanged.
				this.sendContinouslyText = this.textBox_terminal.Text;
				this.SendContinously = true;
			}
			else{
				this.SendContinously = false;
			}
		}

		/** \brief Function is called when enabling or disabling various controls depending on the operating mode.
		 * 
		 * Method is called any time it is necessary to enable or disable certain controls.
		*/
		private void InterfaceEnabler(InterfaceEnablerVariants _variant){
			// Each variant sets only the controls it names. The others keep their state, so the
			// order of calls decides the final state.
			switch(_variant){
				case InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_START:
				case InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START:
					this.button_v_send.Enabled = false;
					this.button_nonv_save.Enabled = false;
					this.button_nonv_load.Enabled = false;
					this.toolStripButtonTerminalMode.Enabled = false;
					this.dataGridView_nonv.Enabled = false;
					this.button_testmode_lock.Enabled = false;
					this.button_testmode_go.Enabled = false;
					this.button_getRSSI.Enabled = false;
					this.comboBox_testmodes.Enabled = false;
					this.loadDefaultsToolStripMenuItem.Enabled = false;
					this.textBox_channel_v.Enabled = false;
					this.textBox_did_v.Enabled = false;
					this.textBox_power_v.Enabled = false;
					break;
				case InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END:
				case InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END:
					// Only a finished load from the module enables Save Configuration. A finished
					// send leaves it as it was.
					if(_variant == InterfaceEnablerVariants.CONFIG_LOAD_FROM_MODULE_END){
						this.saveToFileToolStripMenuItem.Enabled = true;
					}
					this.button_v_send.Enabled = true;
					this.button_nonv_save.Enabled = true;
					this.button_nonv_load.Enabled = true;
					this.toolStripButtonTerminalMode.Enabled = true;
					this.dataGridView_nonv.Enabled = true;
					this.button_testmode_lock.Enabled = true;
					this.button_testmode_go.Enabled = true;
					this.button_getRSSI.Enabled = true;
					this.comboBox_testmodes.Enabled = true;
					this.loadDefaultsToolStripMenuItem.Enabled = true;
					this.textBox_channel_v.Enabled = true;
					this.textBox_did_v.Enabled = true;
					this.textBox_power_v.Enabled = true;
					break;
				case InterfaceEnablerVariants.CONFIG_LOAD_FROM_FILE:
					this.saveToFileToolStripMenuItem.Enabled = true;
					break;
				// The port settings stay locked until DISCONNECT or AUTODETECTION_END unlocks
				// them.
				case InterfaceEnablerVariants.CONNECT:
					this.toolStripButtonBaudAutodetection.Enabled = false;
					this.toolStripComboBoxBaudRate.Enabled = false;
					this.toolStripComboBoxPortName.Enabled = false;
					this.textBox_terminal.Enabled = true;
					this.toolStripButtonConfigurationMode.Enabled = true;
					break;
				case InterfaceEnablerVariants.DISCONNECT:
					this.textBox_terminal.Enabled = false;
					this.textBox_channel_v.Enabled = false;
					this.textBox_did_v.Enabled = false;
					this.textBox_power_v.Enabled = false;
					this.button_testmode_lock.Enabled = false;
					this.button_testmode_go.Enabled = false;
					this.button_getRSSI.Enabled = false;
					this.button_nonv_load.Enabled = false;
					this.button_nonv_save.Enabled = false;
					this.button_v_send.Enabled = false;
					this.button_send_continously.Enabled = false;
					this.toolStripComboBoxBaudRate.Enabled = true;
					this.toolStripComboBoxPortName.Enabled = true;
					this.toolStripButtonBaudAutodetection.Enabled = true;
					this.toolStripButtonConfigurationMode.Enabled = false;
					this.toolStripButtonTerminalMode.Enabled = false;
					this.dataGridView_nonv.Enabled = false;
					this.saveToFileToolStripMenuItem.Enabled = false;
					this.loadDefaultsToolStripMenuItem.Enabled = false;
					this.comboBox_testmodes.Enabled = false;
					break;
				// Autodetection also disables the connect button, so the port cannot be opened
				// during the search.
				case InterfaceEnablerVariants.AUTODETECTION_START:
					this.toolStripComboBoxBaudRate.Enabled = false;
					this.toolStripComboBoxPortName.Enabled = false;
					this.toolStripButtonBaudAutodetection.Enabled = false;
					this.toolStripButtonConnect.Enabled = false;
					break;
				case InterfaceEnablerVariants.AUTODETECTION_END:
					this.toolStripComboBoxBaudRate.Enabled = true;
					this.toolStripComboBoxPortName.Enabled = true;
					this.toolStripButtonBaudAutodetection.Enabled = true;
					this.toolStripButtonConnect.Enabled = true;
					break;
				case InterfaceEnablerVariants.MODE_CONFIGURATION:
					this.dataGridView_nonv.Enabled = true;
					this.textBox_terminal.Enabled = false;
					this.textBox_channel_v.Enabled = true;
					this.textBox_did_v.Enabled = true;
					this.textBox_power_v.Enabled = true;
					this.toolStripButtonTerminalMode.Enabled = true;
					this.button_send_continously.Enabled = false;
					this.button_testmode_lock.Enabled = true;
					this.button_testmode_go.Enabled = true;
					this.button_getRSSI.Enabled = true;
					this.comboBox_testmodes.Enabled = true;
					this.button_nonv_load.Enabled = true;
					this.button_nonv_save.Enabled = true;
					this.button_v_send.Enabled = true;
					this.loadDefaultsToolStripMenuItem.Enabled = true;
					break;
				case InterfaceEnablerVariants.MODE_TERMINAL:
					this.dataGridView_nonv.Enabled = false;
					this.textBox_terminal.Enabled = true;
					this.textBox_channel_v.Enabled = false;
					this.textBox_did_v.Enabled = false;
					this.textBox_power_v.Enabled = false;
					this.toolStripButtonConfigurationMode.Enabled = true;
					this.toolStripButtonTerminalMode.Enabled = false;
					this.button_send_continously.Enabled = true;
					this.button_testmode_lock.Enabled = false;
					this.button_testmode_go.Enabled = false;
					this.button_getRSSI.Enabled = false;
					this.comboBox_testmodes.Enabled = false;
					this.button_nonv_load.Enabled = false;
					this.button_nonv_save.Enabled = false;
					this.button_v_send.Enabled = false;
					this.loadDefaultsToolStripMenuItem.Enabled = false;
					break;
				// Used around a dropped-file send so no connect or mode change happens in the
				// middle of the bytes.
				case InterfaceEnablerVariants.SEND_BYTES_START:
					this.toolStripButtonConnect.Enabled = false;
					this.toolStripButtonConfigurationMode.Enabled = false;
					break;
				case InterfaceEnablerVariants.SEND_BYTES_END:
					this.toolStripButtonConnect.Enabled = true;
					this.toolStripButtonConfigurationMode.Enabled = true;
					break;
			}
		}

        /// <summary>
        /// Function saves content of function 'richTextBox_terminal' to file
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
        /// </summary>
		private void saveTerminalToolStripMenuItem_Click(System.Object sender, System.EventArgs e){
			BinaryWriter writer = null;
			Int32 i;
			saveFileDialog1.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			if(saveFileDialog1.ShowDialog() == DialogResult.OK){
				try{
					// FileMode.Create overwrites an existing file. The finally block closes the
					// writer even when a write fails.
					writer = new BinaryWriter(File.Open(saveFileDialog1.FileName, FileMode.Create));
					try{
						// Each line's characters are followed by bytes 0x0D 0x0A, so "ab" is
						// written as 61 62 0D 0A, the last line included.
						for(i = 0; i < this.richTextBox_terminal.Lines.Length; i++){
							writer.Write(this.richTextBox_terminal.Lines[i].ToCharArray());
							writer.Write((byte)0x0D);
							writer.Write((byte)0x0A);
						}
					}
					finally{
						writer.Close();
					}
				}
				catch(Exception exc){
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_SAVE_FILE + "\n\n" + exc.Message);
				}
			}
		}

		private void statusBarHintsOnMouseEnterEH(System.Object sender, System.EventArgs e) {}

		private void Form1_DragEnter(System.Object sender, System.Windows.Forms.DragEventArgs e) {
			// An enabled terminal-mode button means configuration mode is active. There only a
			// drop whose first file ends in .rcc is accepted, and other drops keep the default
			// effect.
			if(this.toolStripButtonTerminalMode.Enabled == true){
				if(e.Data.GetDataPresent(DataFormats.FileDrop) && Path.GetExtension(((string[])e.Data.GetData(DataFormats.FileDrop))[0].ToLower()) == ".rcc"){
					e.Effect = DragDropEffects.Move;
				}
			}
			else if(this.toolStripButtonConfigurationMode.Enabled == true){
				// In terminal mode any drop is accepted, to be sent as bytes.
				e.Effect = DragDropEffects.Move;
			}
			else{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// A dropped '*.rcc' file is loaded in configuration mode as File > Load Configuration
		/// does, and sent to the module when the user agrees. In terminal mode the dropped file is
		/// sent, parsed or as it is.
		/// </summary>
		private void Form1_DragDrop(System.Object sender, System.Windows.Forms.DragEventArgs e) {
			// Only a dropped file is sent; dropped text is left alone.
			if(!e.Data.GetDataPresent(DataFormats.FileDrop)){
				return;
			}
			// Only the first dropped file is used.
			string _filePath = ((string[])e.Data.GetData(DataFormats.FileDrop))[0];
			RCDialogBoxControl dial;
			try{
				// Configuration mode: the file is checked against the model and shown, then sent
				// only when the user answers YES.
				if(this.toolStripButtonTerminalMode.Enabled == true){
					this.LoadConfigurationWithModelChecking(_filePath);
					this.FillControlsFromConfiguration(Misc.configMemWork);
					dial = new RCDialogBoxControl(Constant.DIALOG_DROP_SEND, "", RCDialogBoxButtons.YES_NO, RCDialogBoxIcon.MODULE_QUESTION, false);
					dial.ShowDialog(this);
					if(dial.ButtonPressed == RCDialogBoxButtonPressed.YES){
						// Reuses the save handler, so the send reports and disconnects on failure
						// in the same way.
						this.button_nonv_save_Click(this, new System.EventArgs());
					}
				}
				else{
					dial = new RCDialogBoxControl(Constant.DIALOG_PLAIN_OR_PARSE, "", RCDialogBoxButtons.SHOULD_PARSE, RCDialogBoxIcon.MODULE_QUESTION, false);
					dial.ShowDialog(this);
					// The connect and configuration buttons are locked for the send and restored
					// in the finally block, even when sending fails.
					this.InterfaceEnabler(InterfaceEnablerVariants.SEND_BYTES_START);
					try{
						// PARSE sends the file's text through the parser, DONT_PARSE writes the
						// raw bytes one by one, and any other answer sends nothing.
						if(dial.ButtonPressed == RCDialogBoxButtonPressed.PARSE){
							Misc.connection.Sequence(Galnetia.Parser.Parse(File.ReadAllText(_filePath)));
						}
						else if(dial.ButtonPressed == RCDialogBoxButtonPressed.DONT_PARSE){
							foreach(byte _byte in File.ReadAllBytes(_filePath)){
								Misc.connection.WriteByteToPort(_byte);
							}
						}
					}
					finally{
						this.InterfaceEnabler(InterfaceEnablerVariants.SEND_BYTES_END);
					}
				}
			}
			catch(Exception exc){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_LOAD_FILE + "\n\n" + exc.Message);
			}
		}

		/// <summary>
		/// Every byte the connection sends or receives goes to the terminal formatter, which
		/// timer_teminal_Tick then shows.
		/// </summary>
		private void ByteOnPortEH(object sender, ByteOnPortEventArgs e){
			// Received bytes come on the port's thread, sent ones on the window thread.
			lock(TerminalRTFFormater.LinesToDisplay.SyncRoot){
				// The direction picks the terminal colour of the byte.
				if(e.Direction == ByteOnPortDirection.SENT){
					TerminalRTFFormater.ProcessNewByteToDisplay(e.Byte, TerminalRTFTextFormat.SENT);
				}
				else{
					TerminalRTFFormater.ProcessNewByteToDisplay(e.Byte, TerminalRTFTextFormat.RECEIVED);
				}
			}
		}

		/// <summary>
		/// Baud-rate autodetection: opens the port at each rate of the baud box in turn and tries
		/// a dummy sequence, in configuration mode entered with the CONFIG button or the RTS line.
		/// The first rate that answers goes into the baud box.
		/// </summary>
		private void button_detect_baud_Click(System.Object sender, System.EventArgs e){
			RCDialogBoxControl choice = new RCDialogBoxControl(Constant.DIALOG_BAUD_CHOICE, "", RCDialogBoxButtons.BAUD_AUTODETECTION, RCDialogBoxIcon.MODULE_QUESTION, false);
			choice.ShowDialog(this);
			// Leaves unless the user chose the button method or the RTS method.
			if(choice.ButtonPressed != RCDialogBoxButtonPressed.CONFIG_BUTTON_PRESSED && choice.ButtonPressed != RCDialogBoxButtonPressed.USE_RTS_LINE){
				return;
			}
			String _detectedBaud = null;
			RCDialogBoxControl dial = new RCDialogBoxControl(Constant.DIALOG_BAUD_TRY, "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.MODULE_PROMPT, true);
			this.InterfaceEnabler(InterfaceEnablerVariants.AUTODETECTION_START);
			dial.Show(this);
			try{
				// The port name is set once. Each pass below changes only the baud rate.
				Misc.connection.PortName = this.toolStripComboBoxPortName.Text;
				// Tries the rates in list order, 19200 down to 600, and stops at the first that
				// answers.
				foreach(object _baud in this.toolStripComboBoxBaudRate.Items){
					Misc.connection.BaudRate = Convert.ToInt32(_baud);
					Misc.connection.Open();
					try{
						if(choice.ButtonPressed == RCDialogBoxButtonPressed.USE_RTS_LINE){
							// In the RTS method the connection switches the module into
							// configuration mode itself on each try.
							Misc.connection.SeqGoToConfigurationMode(Constant.TIMEOUT_BAUD_AUTODETECTION_RTS_LOW);
						}
						// The dummy sequence must get the prompt back within the timeout. Only
						// then is the rate recorded and the loop left.
						Misc.connection.Sequence(Constant.SEQ_DUMMY, Constant.TIMEOUT_BAUD_AUTODETECTION_PROMPT);
						_detectedBaud = Convert.ToString(_baud);
						break;
					}
					catch(WaitingForByteTimeoutException){}
					// At a wrong rate the prompt arrives garbled, and the next rate is tried.
					catch(OtherCharacterThanPromptReceivedException){}
					finally{
						// Runs after every try, including the successful one, so the port always
						// ends closed and the user still has to connect.
						Misc.connection.Reset();
						System.Threading.Thread.Sleep(Constant.TIMEOUT_BAUD_AUTODETECTION_RESET);
						Misc.connection.Close();
					}
				}
			}
			catch(Exception exc){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n\n" + exc.Message);
			}
			finally{
				dial.Close();
				// The dialog closes and the port settings unlock whatever happened.
				this.InterfaceEnabler(InterfaceEnablerVariants.AUTODETECTION_END);
			}
			// A found rate goes into the baud box and is used by the next Connect.
			if(_detectedBaud != null){
				this.toolStripComboBoxBaudRate.Text = _detectedBaud;
			}
			else{
				RCDialogBoxControl.ShowError(this, Constant.MSG_NO_BAUD_DETECTED);
			}
		}

		private void textBox_Enter_showHintInToolStripEH(System.Object sender, System.EventArgs e) {
			TextBox _textBox = (TextBox)(sender);
			// Shows the same status-bar hint as hovering does.
			this.textBox_MouseEnter_showHintInToolStripEH(sender, e);
			// Stored on entry so Esc and an invalid value on leave can restore it.
			Misc.textBoxLastValue = _textBox.Text;
			_textBox.SelectAll();
		}

		private void control_MouseLeave_cleanStatusStrip_EH(System.Object sender, System.EventArgs e){
			this.toolStripStatusLabel1.Text = "";
		}

		private void textBox_MouseEnter_showHintInToolStripEH(System.Object sender, System.EventArgs e) {
			TextBox _textBox = (TextBox)(sender);
			if((_textBox == this.textBox_channel_v)){
				this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxChannelV;
			}
			else if((_textBox == this.textBox_power_v)){
				this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxPowerV;
			}
			else if((_textBox == this.textBox_did_v)){
				this.toolStripStatusLabel1.Text = Misc.hintInStatusBarForTextBoxDestinationIDV;
			}
		}

		private void textBox_KeyPress_ValidateEH(System.Object sender, System.Windows.Forms.KeyPressEventArgs e){
			TextBox _textBox = (TextBox)(sender);
			switch(e.KeyChar){
				// Esc (27) restores the value the box had on entry.
				case (char)27:
					_textBox.Text = Misc.textBoxLastValue;
					_textBox.SelectAll();
					break;
				case (char)13:
					
					// Enter (13) moves focus to the next control, and the Leave handler then
					// validates the value.
					if (this.checkIfValueIsValid(_textBox)){
						this.ProcessTabKey(true);
					}
					break;
			}
		}

		private void textBox_Leave_putLastValueEH(System.Object sender, System.EventArgs e){
			TextBox _textBox = (TextBox)(sender);
			// Each box is matched to the memory address whose allowed values apply. Any other box
			// checks against address 0x00.
			byte _mem_address = 0x00;
			if(_textBox == this.textBox_channel_v){
				_mem_address = Galnetia.PARAM_ADDR.RF_CHANNEL;
			}
			else if(_textBox == this.textBox_did_v){
				_mem_address = Galnetia.PARAM_ADDR.DESTINATION_ID;
			}
			else if(_textBox == this.textBox_power_v){
				_mem_address = Galnetia.PARAM_ADDR.RF_POWER;
			}
			// An invalid value is replaced by the one the box had on entry, so the box never keeps
			// a disallowed value.
			if(!this.CheckIfEnteredValueIsValid(_mem_address, _textBox.Text)){
				_textBox.Text = Misc.textBoxLastValue;
			}
		}

        /// <summary>
        /// Checks whether the entered string can be parsed to a byte value that the
        /// loaded module data allows for the given memory address.
        /// </summary>
        /// <param name="_mem_address">address in the configuration memory.</param>
        /// <param name="_enteredString"> user input from the text box.</param>
        /// <returns>true if the value is allowed</returns>
		private bool CheckIfEnteredValueIsValid(byte _mem_address, string _enteredString){
			if(_enteredString == ""){ return false; }
			// Text that cannot be parsed to 0 to 255 is rejected before the cast below.
			if(!Galnetia.Parser.CanParse255(_enteredString)){ return false; }
			byte _parsedValue = (byte)(Galnetia.Parser.StringOrHexStringToDec(_enteredString));
			// Before module data is loaded there are no model constraints.
			if(Misc.moduleData == null || Misc.moduleData.IsValueAllowed(_mem_address, _parsedValue)){
				return true;
			}
			return false;
		}

		private bool checkIfValueIsValid(TextBox _textBox){
			// Accepts every box, so Enter always moves focus on.
			return true;
		}

		/// <summary>
        /// The function locks the RTS line at "HIGH", or releases the lock when it is already locked.
        /// </summary>
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void button_rts_disable_Click(System.Object sender, System.EventArgs e){
			ResourceManager resources = new ResourceManager(typeof(Form1));
			// Locking first drives the line HIGH and then holds it. Clicking again releases the
			// hold.
			if(!Misc.connection.LockRTSLine){
				Misc.connection.RTSPinState = Galnetia.PinState.HIGH;
				Misc.connection.LockRTSLine = true;
				// The button image shows the locked state.
				this.toolStripButtonDisableRTS.Image = ((System.Drawing.Image)(resources.GetObject("picture_dummy_rts_lock.Image")));
			}
			else{
				Misc.connection.LockRTSLine = false;
				this.toolStripButtonDisableRTS.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonDisableRTS.Image")));
			}
		}

		private void CellMouseLeaveEH_ClearStatusBar(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e){
			this.toolStripStatusLabel1.Text = "";
		}

		private void CellMouseEnterEH_ShowHintInStatusBar(System.Object sender, DataGridViewCellEventArgs e){
			String _advancedRowHint = null;
			try{
				// The hidden column's address is the hint key. A header row or a missing cell
				// throws and gives an empty hint, and an address with no entry gives null.
				byte address = (byte)(dataGridView_nonv[0, e.RowIndex].Value);
				_advancedRowHint = (string)Misc.hashStatusStripHints[address];
			}
			catch(Exception){
				_advancedRowHint = "";
			}
			this.toolStripStatusLabel1.Text = _advancedRowHint;
		}

		private void CellEnterEH_Nonv(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e){
			// Remembers the Dec or Hex value as it was before the edit, so CellValidatedEH_Nonv
			// can restore it.
			if((e.ColumnIndex == 3 || e.ColumnIndex == 4)){
				Misc.cellEnterValue = Convert.ToString(this.dataGridView_nonv.CurrentCell.Value);
			}
		}
		
		/// <summary>
		/// Runs when editing ends. A valid Dec entry updates the Hex cell and a valid Hex entry
		/// updates the Dec cell, so the two stay in step.
		/// </summary>
		private void CellValidatedEH_Nonv(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e){
			if((e.ColumnIndex == 3 || e.ColumnIndex == 4)){
				byte inputParsed;
				string inputString = Convert.ToString(this.dataGridView_nonv.CurrentCell.Value);
				try{
					// An empty entry is rejected like any other bad value.
					if(inputString == "") {
						throw (new Exception());
					}
					if(e.ColumnIndex == 3){
						// Convert.ToByte rejects text outside 0 to 255. For example, "26" passes
						// and the Hex cell becomes "0x" followed by 26 in hex.
						inputParsed = Convert.ToByte(inputString);
						// The value must also be allowed by the module data for the row's address.
						// Without module data the null reference also restores the old value.
						if(!Misc.moduleData.IsValueAllowed(((byte)dataGridView_nonv[0, e.RowIndex].Value) ,inputParsed)){
							throw (new Exception());
						}
						dataGridView_nonv[4, e.RowIndex].Value = "0x" + Galnetia.Parser.IntToHexString(inputParsed);
					}
					else{ 
						// The Hex column goes through the hex parser, and the result is cast to a
						// byte before the allowed-value check.
						inputParsed = (byte)(Galnetia.Parser.HexStringToDec(inputString));
						if(!Misc.moduleData.IsValueAllowed(((byte)dataGridView_nonv[0, e.RowIndex].Value) ,inputParsed)){
							throw (new Exception());
						}
						dataGridView_nonv[3, e.RowIndex].Value = Convert.ToByte(inputParsed);
					}
				}
				catch(Exception){
					// Any failure restores the value saved when the cell was entered.
					this.dataGridView_nonv.CurrentCell.Value = Misc.cellEnterValue;
				}
			}
		}

		/// <summary>
        /// Method runs the selected testmode once button 'GO' is pressed. 
        /// A testmode that is still running is switched off first.
        /// </summary>
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void button_testmode_go_Click(System.Object sender, System.EventArgs e){
			Testmode testmode = (Testmode)this.comboBox_testmodes.SelectedItem;
			// Nothing is selected when the module data defines no testmodes.
			if(testmode == null){
				return;
			}
			// The previous testmode is switched off first, so only one testmode sequence is active
			// at a time.
			if(Misc.currentTestmode != null){
				Misc.connection.Sequence(Misc.currentTestmode.SequenceOff);
			}
			this.RunTestmodeWithTimelimitChecking(testmode);
		}

		/// <summary>
        /// Method toggles the testmode 'LOCK' once button 'LOCK' is pressed. 
        /// </summary>
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void button_testmode_lock_Click(System.Object sender, System.EventArgs e){
            // Only the flag and the icon change. The lock takes effect at the next volatile send.
            if (this.IsTestmodeLocked == true) {
                this.IsTestmodeLocked = false;
            }
            else {
                this.IsTestmodeLocked = true;
            }
		}

		/// <summary>
		/// This method loads the factory settings for the connected model.
		/// </summary>
		private void thisModelToolStripMenuItem_Click(System.Object sender, System.EventArgs e){
			String _deviceModel = "";
			// The model is read from the memory loaded from the module. Before a load there is no
			// model to use.
			if(Misc.configMemModule != null){
				try{
					_deviceModel = Misc.configMemModule.GetDeviceModel();
					// A missing model file is reported here. Other exceptions from loading go on
					// to the caller.
					this.LoadDefaultConfiguration(_deviceModel);
				}
				catch(FileNotFoundException){
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_NO_FILE_FOR_MODEL_1 + _deviceModel + Constant.MSG_ERR_NO_FILE_FOR_MODEL_2);
				}
			}
			else{
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_NO_MODEL);
			}
		}

		private void ToolStripMenuItem_ClickEH_LoadDefaults(System.Object sender, System.EventArgs e){
			// The menu entry's text is the model name, added by Form1_Load.
			ToolStripMenuItem csender = (ToolStripMenuItem)(sender);
			this.LoadDefaultConfiguration(csender.Text);
		}

		private void LoadDefaultConfiguration(string _modelName){
			Galnetia.ConfigurationMemory newConf = new Galnetia.ConfigurationMemory();
			RCDialogBoxControl dial1 = new RCDialogBoxControl(Constant.DIALOG_LOADING_DEFAULTS_WARNING_1 + _modelName + Constant.DIALOG_LOADING_DEFAULTS_WARNING_2, "", RCDialogBoxButtons.OK_CANCEL, RCDialogBoxIcon.MODULE_QUESTION, false);
			// Nothing is sent unless the user confirms with OK.
			dial1.ShowDialog(this);
			if(dial1.ButtonPressed == Galnetia.RCDialogBoxButtonPressed.OK){
				this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_START);
				RCDialogBoxControl dialog = new RCDialogBoxControl(Constant.DIALOG_LOADING_DEFAULTS_INFO + _modelName + "\n\n", "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.MODULE, true);
				dialog.Show(this);
				// The form is disabled for the whole send and re-enabled in the finally block,
				// even on failure.
				this.Enabled = false;
				try{
					Galnetia.ModuleData moduleInfo = new Galnetia.ModuleData(Constant.PATH_DIR_MODULE_DATA + _modelName + Constant.PATH_POSTFIX_MODULE_DATA);
					// Builds all 256 cells from the model's factory values, including cells with
					// no grid row.
					for(int i=0; i < 256; i++){
						newConf[i] = (byte) moduleInfo.GetValue("M", (byte)i, "DEF");
					}
					// Sends the whole memory and passes along the model's locked cells.
					Misc.connection.SeqSendNonVolatileMemory(newConf, moduleInfo.LockedCells);
					// Both copies become the factory values, each a separate clone, so editing one
					// does not change the other.
					Misc.configMemWork = newConf.Clone();
					Misc.configMemModule = newConf.Clone();
					// Reads the memory back from the module, so the grid shows what the device now
					// holds.
					this.button_nonv_load_Click(this, new System.EventArgs());
				}
				finally{
					this.Enabled = true;
					dialog.Close();
					this.InterfaceEnabler(InterfaceEnablerVariants.CONFIG_SAVE_TO_MODULE_END);
				}
			}
		}

		private void comboBox_testmodes_MouseEnter(System.Object sender, System.EventArgs e){
			// With nothing selected the Hint access throws and the no-hint text is shown instead.
			Testmode _testmode = (Testmode)this.comboBox_testmodes.SelectedItem;
			try{
				toolTip1.SetToolTip(comboBox_testmodes, _testmode.Hint);
			}
			catch(Exception){
				toolTip1.SetToolTip(comboBox_testmodes, Constant.HINT_NO_HINT);
			}
		}

        /// <summary>
        /// This method reads the RSSI value from the module.
        /// Dec = RSSI value decimal
        /// dBm = RSSI value transformed to dBm with the scale factor and offset of the module data
        ///	</summary>
        ///	<param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
		private void buttonGetRSSI_Click(System.Object sender, System.EventArgs e) {
			try{
				// Only a timeout is caught here. Other errors from the sequence go on to the
				// caller.
				Misc.connection.SeqGetRSSI();
			}
			catch(WaitingForByteTimeoutException){
				RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_TIMEOUT);
				return;
			}
			Single _rssiCalculated;
            // The byte the RSSI sequence waited for. The Dec label always shows it.
            byte _rssiByte = Misc.connection.AwaitedByte;
			this.labelRSSIByte.Text = Convert.ToString(_rssiByte);
			try{
				// The module data decides whether the byte is signed. Then dBm = offset + scale ×
				// value, rounded to one decimal. For example, with scale 0.5 and offset 0, byte
				// 176 gives -40.0 when signed (-80) and 88.0 when not.
				if(Misc.moduleData.RSSITwosComplement == true){
					double _multiplied = ((double)Misc.moduleData.RSSIScaleFactor) * this.TwosComplementByte(_rssiByte);
					_rssiCalculated = (Single)(Misc.moduleData.RSSIOffset + _multiplied);
					_rssiCalculated = (Single)Math.Round(_rssiCalculated, 1);
					this.labelRSSIDMB.Text = Convert.ToString(_rssiCalculated);
				}
				else{
					double _multiplied = ((double)Misc.moduleData.RSSIScaleFactor) * _rssiByte;
					_rssiCalculated = (Single)(Misc.moduleData.RSSIOffset + _multiplied);
                    _rssiCalculated = (Single)Math.Round(_rssiCalculated, 1);
					this.labelRSSIDMB.Text = Convert.ToString(_rssiCalculated);
				}
			}
			catch(NullReferenceException){}
		}

		/// <summary>
		/// Reads a byte as an 8-bit signed value. 0x00 to 0x7F stay 0 to 127, and 0x80 to 0xFF
		/// become -128 to -1, so 0xFF gives -1.
		/// </summary>
		private int TwosComplementByte(byte _byte){
			if(_byte >= 0x80){
				return _byte - 256;
			}
			return _byte;
		}

		/// <summary>
        /// Method executes designated Testmode
        /// </summary>
        ///	<param name="_testmode">the testmode to run.</param>
		private void RunTestmodeWithTimelimitChecking(Testmode _testmode) {
			System.Timers.Timer durationTimer = new System.Timers.Timer();
			// Without AutoReset the timer disables itself after one elapse, and that ends the wait
			// loop below.
			durationTimer.AutoReset = false;
			RCDialogBoxControl waitDialog;
			int _duration = _testmode.Duration;
			// A positive duration in milliseconds makes a timed run, for example 5000 waits about
			// five seconds. Zero or less starts the testmode and leaves it running.
			if (_duration > 0) {
				durationTimer.Interval = _duration;
				// The confirmation is asked until the first YES, and later timed runs start
				// without it.
				if(askUserNextTestmodeRun == true){
					RCDialogBoxControl confirmation = new RCDialogBoxControl(Constant.DIALOG_TESTMODE_SPLASH, "", RCDialogBoxButtons.YES_NO, RCDialogBoxIcon.MODULE_QUESTION, false);
					confirmation.ShowDialog(this);
					if(confirmation.ButtonPressed != RCDialogBoxButtonPressed.YES){
						// Declining returns with the form enabled and no sequence sent.
						this.Enabled = true;
						return;
					}
					askUserNextTestmodeRun = false;
				}
				// The form is disabled so that during the run only the wait dialog responds.
				this.Enabled = false;
				waitDialog = new RCDialogBoxControl(Constant.DIALOG_TESTMODE_WAIT, "", RCDialogBoxButtons.OK, RCDialogBoxIcon.MODULE, true);
				waitDialog.Show(this);
				Misc.currentTestmode = _testmode;
				if(Misc.currentTestmode != null){
					Misc.connection.Sequence(Misc.currentTestmode.SequenceOn);
				}
				durationTimer.Interval = _testmode.Duration;
				durationTimer.Start();
				if(waitDialog.Visible == true){//Duration is not over
					// Pumps window messages until the timer ends or the user closes the wait
					// dialog. Closing it ends the testmode early.
					while(durationTimer.Enabled == true){
						Application.DoEvents();
						if(waitDialog.Visible != true){
							break;//break, because testmode stop was forced by user
						}
					}
				}
				durationTimer.Stop();
				this.Enabled = true;
				// After the user closes the dialog the main window is brought back to the front.
				if(waitDialog.Visible == false){
					this.BringToFront();
				}
				waitDialog.Close();
				// A timed run always ends through terminal mode, which sends the off sequence,
				// releases the lock and resets the module.
				this.button_mode_terminal_Click(this, new System.EventArgs());
			}
			else{
				// An untimed testmode stays on until GO, terminal mode, Disconnect or closing the
				// window sends its off sequence.
				Misc.currentTestmode = _testmode;
				if(Misc.currentTestmode != null){
					Misc.connection.Sequence(Misc.currentTestmode.SequenceOn);
				}
			}
		}

        /// <summary>
        /// Method clears the terminal
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
        /// </summary>
		private void toolStripButton_clearTerminal_Click(System.Object sender, System.EventArgs e){
			// The formatter, the box and the last-format marker are reset together, so no old
			// segment or old format is carried over.
			TerminalRTFFormater.Reset();
			this.richTextBox_terminal.Clear();
			Misc.terminalsLastFormat = TerminalRTFTextFormat.NULL;
			this.textBox_terminal.Focus();
		}

		/// <summary>
        /// Method sends the text from the terminal line, followed by the chosen new line sign
        /// <param name="textToSend">the text to send.</param>
        /// </summary>
		private void SendFromTerminalLine(string textToSend){
            // Parse errors are thrown before anything is sent. The callers then select the
            // offending text when the error message appears in the line.
            Misc.connection.Sequence(Galnetia.Parser.Parse(textToSend));
            // The line ending is sent as a separate sequence after the text: CR is 13, LF is 10,
            // and CR LF sends both in that order.
            switch(this.newLineSign){
				case NewLineSign.NONE:
					break;
				case NewLineSign.CR:
					Misc.connection.Sequence("d13");
					break;
				case NewLineSign.LF:
					Misc.connection.Sequence("d10");
					break;
				case NewLineSign.CRLF:
					Misc.connection.Sequence("d13 d10");
					break;
			}
		}

		private void button_terminalSend_Click(System.Object sender, System.EventArgs e){
			try{
                // Same as pressing Enter in the terminal line.
                this.SendFromTerminalLine(this.textBox_terminal.Text);
				this.textBox_terminal.Clear();
			}
			catch(Exception exc){
				if(this.textBox_terminal.Text.IndexOf(exc.Message) >= 0){
					this.textBox_terminal.SelectionStart = this.textBox_terminal.Text.IndexOf(exc.Message);
					this.textBox_terminal.SelectionLength = exc.Message.Length;
				}
			}
		}

		/// <summary>
        /// Opens the options form. 
        /// Shows the control to the user as a modal dialog box, with the currently active window set as its owner.
        /// <param name="Sender">source of the event.</param>
        /// <param name="E">An object that contains no event data.</param>
        /// </summary>
		private void optionsToolStripMenuItem_Click(System.Object sender, System.EventArgs e){
			// The dialog is modal. The hint setting is read back afterwards and applied at once.
			this.formOptions.ShowDialog(this);
			AppSettings.DontShowHints = this.formOptions.DontShowHints;
			ProcessAppSettings();
		}

        /// <summary>
        /// Function hides or shows all hints depending on the application settings.
        /// </summary>
		private void ProcessAppSettings(){
			// Turned-off hints clear every tooltip, and turned-on hints set them all again.
			if(AppSettings.DontShowHints == true){
				this.ToolTipRemove();
			}
			else{
				this.ToolTipInitialize();
			}
		}

        /// <summary>
        /// Function clears all hints. Drops floating text strings when cursor hovers on user input fields and drop downs.
        /// </summary>
		private void ToolTipRemove(){
			// RemoveAll clears only the ToolTip component. Tool strip items keep their own
			// ToolTipText, so each is cleared separately.
			this.toolTip1.RemoveAll();
			this.toolStripButtonConnect.ToolTipText = "";
			this.toolStripComboBoxPortName.ToolTipText = "";
			this.toolStripComboBoxBaudRate.ToolTipText = "";
			this.toolStripButtonBaudAutodetection.ToolTipText = "";
			this.toolStripButtonDisableRTS.ToolTipText = "";
			this.toolStripButtonConfigurationMode.ToolTipText = "";
			this.toolStripButtonTerminalMode.ToolTipText = "";
			this.toolStripButton_clearTerminal.ToolTipText = "";
		}

        /// <summary>
        /// Function initializes all Hints. Shows floating text strings when cursor hovers on user input fields and drop downs.
        /// </summary>
		private void ToolTipInitialize(){
			// Controls on the form get hints from the shared ToolTip, and tool strip items get
			// theirs through ToolTipText.
			this.toolTip1.SetToolTip(this.button_nonv_load, Constant.HINT_BTN_LOAD_FROM_MODULE);
			this.toolTip1.SetToolTip(this.button_send_continously, Constant.HINT_BTN_SEND_CONTINOUSLY);
			this.toolTip1.SetToolTip(this.button_nonv_save, Constant.HINT_BTN_SEND_TO_MODULE);
			this.toolTip1.SetToolTip(this.button_v_send, Constant.HINT_BTN_SEND_TO_MODULE_V);
			this.toolTip1.SetToolTip(this.button_testmode_go, Constant.HINT_BTN_TESTMODE_GO);
			this.toolTip1.SetToolTip(this.button_testmode_lock, Constant.HINT_BTN_TESTMODE_LOCK);
			this.toolTip1.SetToolTip(this.button_terminalSend, Constant.HINT_BTN_TERMINALSEND);
			this.toolTip1.SetToolTip(this.textBox_did_v, Constant.HINT_TB_DESTINATION_ID_V);
			this.toolTip1.SetToolTip(this.textBox_channel_v, Constant.HINT_TB_RF_CHANNEL_V);
			this.toolTip1.SetToolTip(this.textBox_power_v, Constant.HINT_TB_RF_POWER_V);
			this.toolTip1.SetToolTip(this.textBox_terminal, Constant.HINT_TB_TERMINAL);
			this.toolStripButtonConnect.ToolTipText = Constant.HINT_BTN_CONNECT;
			this.toolStripComboBoxPortName.ToolTipText = Constant.HINT_COMBO_COM;
			this.toolStripComboBoxBaudRate.ToolTipText = Constant.HINT_COMBO_BAUD;
			this.toolStripButtonBaudAutodetection.ToolTipText = Constant.HINT_BTN_AUTODETECT;
			this.toolStripButtonDisableRTS.ToolTipText = Constant.HINT_BTN_RTS_DISABLE;
			this.toolStripButtonConfigurationMode.ToolTipText = Constant.HINT_BTN_MODE_CONFIG;
			this.toolStripButtonTerminalMode.ToolTipText = Constant.HINT_BTN_MODE_TERMINAL;
			this.toolStripButton_clearTerminal.ToolTipText = Constant.HINT_BTN_CLEAR_TERMINAL;
		}

		private void RestoreApplicationsSettings(){
			// The path must be set before LoadFromFile reads it.
			AppSettings.filePath = Constant.PATH_APPSETTINGS;
			AppSettings.LoadFromFile();
			// The licence splash is shown while the setting asks for it. Declining ends the
			// application.
			if(AppSettings.ShowLicenceSplash == true){
				ResourceManager resources = new ResourceManager("WelreVia.MyResources", Assembly.GetExecutingAssembly());
				RCLicenceSplashControl licence = new RCLicenceSplashControl();
                licence.LicenceText = (System.String)resources.GetObject("Licence.TextFile");
				licence.Title = Constant.APP_NAME;
				licence.Copyright = Constant.APP_SPLASH_COPYRIGHT;
				licence.ShowDialog(this);
				if(licence.UserHasPressed == Galnetia.RCLicenceSplashControl.PRESSED_ACCEPT){
					// Accepting with "don't show again" checked stores false, so the splash is
					// skipped next time.
					AppSettings.ShowLicenceSplash = licence.IsCheckedDontShowAgain ? false : true;
				}
				else{
					Application.Exit();
				}
			}
			// The options form starts with the stored hint setting.
			this.formOptions.DontShowHints = AppSettings.DontShowHints;
		}

		private void radioButton_CRLF_CheckedChanged(System.Object sender, System.EventArgs e){
			// CheckedChanged also fires on the button that is being cleared, so only the newly
			// checked button changes the line ending.
			if(this.radioButton_CRLF.Checked == true){
				this.newLineSign = NewLineSign.CRLF;
			}
		}

		private void radioButton_CR_CheckedChanged(System.Object sender, System.EventArgs e){
			if(this.radioButton_CR.Checked == true){
				this.newLineSign = NewLineSign.CR;
			}
		}

		private void radioButton_LF_CheckedChanged(System.Object sender, System.EventArgs e){
			if(this.radioButton_LF.Checked == true){
				this.newLineSign = NewLineSign.LF;
			}
		}

		private void radioButton_NONE_CheckedChanged(System.Object sender, System.EventArgs e){
			if(this.radioButton_NONE.Checked == true){
				this.newLineSign = NewLineSign.NONE;
			}
		}

		private void ClearTerminalFromStartupMessage(){
			// The startup text is removed on the first Connect only, so later reconnects keep the
			// terminal content.
			if(Misc.shouldClearTerminalFromStartupMessage == true){
				this.richTextBox_terminal.Clear();
				Misc.shouldClearTerminalFromStartupMessage = false;
			}
		}
	}
}
