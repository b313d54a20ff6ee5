namespace RCSpectrAn
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Galnetia;
	using RCSpectrAn.AppHost;
	
	public class Form1 : System.Windows.Forms.Form
	{
		public Form1() : base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		
		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private System.Threading.Thread thPoolRSSI;
		private FormInfo formInfo;
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private Panel panel_bargraph_inner;
		private RCAxisLabelHControl rcAxisLabelH_bargraph_bottom;
		private RCAxisLabelVControl rcAxisLabelV_bargraph_left;
		private DravaRiaControl rcBarGraph;
		private ToolStrip toolStrip_upper;
		private ToolStripButton toolStripButton_connect;
		private ToolStripComboBox toolStripComboBox_baudRate;
		private ToolStripComboBox toolStripComboBox_portName;
		private ToolStripSeparator toolStripSeparator1;
		private PictureBox pictureBox_dummy_connected;
		private PictureBox pictureBox_dummy_rtsLocked;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripLabel toolStripLabel1;
		private ToolStripLabel toolStripLabel_deviceModel;
		private ToolStripLabel toolStripLabel3;
		private ToolStripLabel toolStripLabel_numberOfChannels;
		private ToolStrip toolStrip_lower;
		private ToolStripLabel toolStripLabel4;
		private ToolStripLabel toolStripLabel_thresholdValue;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSplitButton toolStripSplitButton1;
		private ToolStripMenuItem showToolStripMenuItem_current;
		private ToolStripMenuItem averageX1ToolStripMenuItem_current;
		private ToolStripMenuItem averageX3ToolStripMenuItem_current;
		private ToolStripMenuItem averageX5ToolStripMenuItem_current;
		private ToolStripSplitButton toolStripSplitButton2;
		private ToolStripMenuItem showToolStripMenuItem_average;
		private ToolStripTextBox toolStripTextBox_average;
		private ToolStripSplitButton toolStripSplitButton3;
		private ToolStripMenuItem showToolStripMenuItem_peakhold;
		private ToolStripMenuItem resetToolStripMenuItem_peakhold;
		private Panel panel_barGraph;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripLabel toolStripLabel_scanLimit;
		private ToolStripButton toolStripButton_scanLimit;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolStripButton_information;
		private ToolStripButton toolStripButton_about;
		private ToolStripLabel toolStripLabel2;
		private ToolStripLabel toolStripLabel7;
		private ToolStripLabel toolStripLabel8;
		private ToolStripLabel toolStripLabel10;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripLabel toolStripLabel6;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripLabel toolStripLabel5;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripLabel toolStripLabel9;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripButton toolStripButton_lockRTS;
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			this.rcAxisLabelH_bargraph_bottom = new RCAxisLabelHControl();
			this.rcAxisLabelV_bargraph_left = new RCAxisLabelVControl();
			this.panel_bargraph_inner = new System.Windows.Forms.Panel();
			this.pictureBox_dummy_rtsLocked = new System.Windows.Forms.PictureBox();
			this.pictureBox_dummy_connected = new System.Windows.Forms.PictureBox();
			this.rcBarGraph = new DravaRiaControl();
			this.toolStrip_upper = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_connect = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBox_baudRate = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripComboBox_portName = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton_lockRTS = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel_deviceModel = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel_numberOfChannels = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButton_about = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel6 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel5 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel7 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel10 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel8 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton_information = new System.Windows.Forms.ToolStripButton();
			this.toolStrip_lower = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel4 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripLabel_thresholdValue = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
			this.showToolStripMenuItem_current = new System.Windows.Forms.ToolStripMenuItem();
			this.averageX1ToolStripMenuItem_current = new System.Windows.Forms.ToolStripMenuItem();
			this.averageX3ToolStripMenuItem_current = new System.Windows.Forms.ToolStripMenuItem();
			this.averageX5ToolStripMenuItem_current = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
			this.showToolStripMenuItem_average = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripTextBox_average = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSplitButton3 = new System.Windows.Forms.ToolStripSplitButton();
			this.showToolStripMenuItem_peakhold = new System.Windows.Forms.ToolStripMenuItem();
			this.resetToolStripMenuItem_peakhold = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton_scanLimit = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel_scanLimit = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel9 = new System.Windows.Forms.ToolStripLabel();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.panel_barGraph = new System.Windows.Forms.Panel();
			this.panel_bargraph_inner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize) this.pictureBox_dummy_rtsLocked).BeginInit();
			((System.ComponentModel.ISupportInitialize) this.pictureBox_dummy_connected).BeginInit();
			this.toolStrip_upper.SuspendLayout();
			this.toolStrip_lower.SuspendLayout();
			this.panel_barGraph.SuspendLayout();
			this.SuspendLayout();
			// 
			// rcAxisLabelH_bargraph_bottom
			// 
			this.rcAxisLabelH_bargraph_bottom.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
			this.rcAxisLabelH_bargraph_bottom.FirstValueToShow = 2;
			this.rcAxisLabelH_bargraph_bottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
			this.rcAxisLabelH_bargraph_bottom.LabelsFont = null;
			this.rcAxisLabelH_bargraph_bottom.LinesColor = System.Drawing.Color.Black;
			this.rcAxisLabelH_bargraph_bottom.Location = new System.Drawing.Point(50, 357);
			this.rcAxisLabelH_bargraph_bottom.Maximum = 255;
			this.rcAxisLabelH_bargraph_bottom.Minimum = 1;
			this.rcAxisLabelH_bargraph_bottom.Name = "rcAxisLabelH_bargraph_bottom";
			this.rcAxisLabelH_bargraph_bottom.Size = new System.Drawing.Size(736, 40);
			this.rcAxisLabelH_bargraph_bottom.Step = 2;
			this.rcAxisLabelH_bargraph_bottom.TabIndex = 5;
			// 
			// rcAxisLabelV_bargraph_left
			// 
			this.rcAxisLabelV_bargraph_left.Anchor = (AnchorStyles) (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.rcAxisLabelV_bargraph_left.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.rcAxisLabelV_bargraph_left.LinesColor = System.Drawing.Color.Black;
			this.rcAxisLabelV_bargraph_left.Location = new System.Drawing.Point(0, 0);
			this.rcAxisLabelV_bargraph_left.Margin = new Padding(0);
			this.rcAxisLabelV_bargraph_left.MarkerSpacing = 10;
			this.rcAxisLabelV_bargraph_left.Maximum = -21;
			this.rcAxisLabelV_bargraph_left.Minimum = -122;
			this.rcAxisLabelV_bargraph_left.Name = "rcAxisLabelV_bargraph_left";
			this.rcAxisLabelV_bargraph_left.NumberOfSmallMarkers = 5;
			this.rcAxisLabelV_bargraph_left.Side = RCAxisLabelVSide.LEFT;
			this.rcAxisLabelV_bargraph_left.Size = new System.Drawing.Size(50, 357);
			this.rcAxisLabelV_bargraph_left.TabIndex = 4;
			// 
			// panel_bargraph_inner
			// 
			this.panel_bargraph_inner.Anchor = (AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
			this.panel_bargraph_inner.Controls.Add(this.pictureBox_dummy_rtsLocked);
			this.panel_bargraph_inner.Controls.Add(this.pictureBox_dummy_connected);
			this.panel_bargraph_inner.Controls.Add(this.rcBarGraph);
			this.panel_bargraph_inner.Location = new System.Drawing.Point(50, 0);
			this.panel_bargraph_inner.Name = "panel_bargraph_inner";
			this.panel_bargraph_inner.Size = new System.Drawing.Size(736, 357);
			this.panel_bargraph_inner.TabIndex = 2;
			// 
			// pictureBox_dummy_rtsLocked
			// 
			this.pictureBox_dummy_rtsLocked.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox_dummy_rtsLocked.Image")));
			this.pictureBox_dummy_rtsLocked.Location = new System.Drawing.Point(78, 20);
			this.pictureBox_dummy_rtsLocked.Name = "pictureBox_dummy_rtsLocked";
			this.pictureBox_dummy_rtsLocked.Size = new System.Drawing.Size(28, 28);
			this.pictureBox_dummy_rtsLocked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox_dummy_rtsLocked.TabIndex = 4;
			this.pictureBox_dummy_rtsLocked.TabStop = false;
			this.pictureBox_dummy_rtsLocked.Visible = false;
			// 
			// pictureBox_dummy_connected
			// 
			this.pictureBox_dummy_connected.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox_dummy_connected.Image")));
			this.pictureBox_dummy_connected.Location = new System.Drawing.Point(44, 20);
			this.pictureBox_dummy_connected.Name = "pictureBox_dummy_connected";
			this.pictureBox_dummy_connected.Size = new System.Drawing.Size(28, 28);
			this.pictureBox_dummy_connected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox_dummy_connected.TabIndex = 4;
			this.pictureBox_dummy_connected.TabStop = false;
			this.pictureBox_dummy_connected.Visible = false;
			// 
			// rcBarGraph
			// 
			this.rcBarGraph.AutoRedraw = true;
			this.rcBarGraph.BackColor = System.Drawing.SystemColors.Control;
			this.rcBarGraph.Cursor = System.Windows.Forms.Cursors.Cross;
			this.rcBarGraph.CursorBarIndex = 3;
			this.rcBarGraph.CursorColor = System.Drawing.Color.GreenYellow;
			this.rcBarGraph.CursorLayerIndex = 0;
			this.rcBarGraph.CursorStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.rcBarGraph.DefColorBorder = System.Drawing.Color.Black;
			this.rcBarGraph.DefColorFill = System.Drawing.Color.LightBlue;
			this.rcBarGraph.DefColorThreshold = System.Drawing.Color.FromArgb(208, 213, 29);
			this.rcBarGraph.DefRelativeBarWidth = 70;
			this.rcBarGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rcBarGraph.GridColor = System.Drawing.Color.Silver;
			this.rcBarGraph.GridStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			this.rcBarGraph.HorizontalGridSpacingB = 2;
			this.rcBarGraph.Location = new System.Drawing.Point(0, 0);
			this.rcBarGraph.Margin = new Padding(0);
			this.rcBarGraph.MarkerHeight = 0;
			this.rcBarGraph.Maximum = 100F;
			this.rcBarGraph.Minimum = -100F;
			this.rcBarGraph.Name = "rcBarGraph";
			this.rcBarGraph.NumberOfBars = 10;
			this.rcBarGraph.NumberOfLayers = 3;
			this.rcBarGraph.ShowCursor = true;
			this.rcBarGraph.ShowGrid = true;
			this.rcBarGraph.ShowGridOnTop = false;
			this.rcBarGraph.ShowThresholdLine = false;
			this.rcBarGraph.Size = new System.Drawing.Size(736, 357);
			this.rcBarGraph.TabIndex = 4;
			this.rcBarGraph.ThresholdLevel = 0F;
			this.rcBarGraph.ThresholdLineColor = System.Drawing.Color.Red;
			this.rcBarGraph.ThresholdLineStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			this.rcBarGraph.VerticalGridFirstValue = -144F;
			this.rcBarGraph.VerticalGridSpacing = 10F;
			this.rcBarGraph.Paint += new System.Windows.Forms.PaintEventHandler(this.rcBarGraph_Paint);
			this.rcBarGraph.MouseMove += new System.Windows.Forms.MouseEventHandler(this.rcBarGraph_MouseMove);
			this.rcBarGraph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rcBarGraph_MouseDown);
			this.rcBarGraph.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rcBarGraph_MouseUp);
			// 
			// toolStrip_upper
			// 
			this.toolStrip_upper.AutoSize = false;
			this.toolStrip_upper.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("toolStrip_upper.BackgroundImage")));
			this.toolStrip_upper.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip_upper.Items.AddRange(new ToolStripItem[] {this.toolStripButton_connect, this.toolStripComboBox_baudRate, this.toolStripComboBox_portName, this.toolStripSeparator1, this.toolStripButton_lockRTS, this.toolStripSeparator9, this.toolStripLabel1, this.toolStripLabel_deviceModel, this.toolStripSeparator8, this.toolStripLabel3, this.toolStripLabel_numberOfChannels, this.toolStripButton_about, this.toolStripLabel6, this.toolStripSeparator10, this.toolStripLabel5, this.toolStripLabel2, this.toolStripLabel7, this.toolStripLabel10, this.toolStripLabel8, this.toolStripSeparator2});
			this.toolStrip_upper.Location = new System.Drawing.Point(0, 0);
			this.toolStrip_upper.Name = "toolStrip_upper";
			this.toolStrip_upper.Size = new System.Drawing.Size(792, 35);
			this.toolStrip_upper.TabIndex = 3;
			this.toolStrip_upper.Text = "toolStrip1";
			// 
			// toolStripButton_connect
			// 
			this.toolStripButton_connect.AutoSize = false;
			this.toolStripButton_connect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_connect.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripButton_connect.Image")));
			this.toolStripButton_connect.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton_connect.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_connect.Name = "toolStripButton_connect";
			this.toolStripButton_connect.Size = new System.Drawing.Size(32, 32);
			this.toolStripButton_connect.Text = "toolStripButton1";
			this.toolStripButton_connect.ToolTipText = "Connect to module and start to acquire data";
			this.toolStripButton_connect.Click += new System.EventHandler(this.button_connect_Click);
			// 
			// toolStripComboBox_baudRate
			// 
			this.toolStripComboBox_baudRate.Items.AddRange(new object[] {"19200", "9600", "4800", "2400", "1200", "600"});
			this.toolStripComboBox_baudRate.Name = "toolStripComboBox_baudRate";
			this.toolStripComboBox_baudRate.Size = new System.Drawing.Size(75, 35);
			this.toolStripComboBox_baudRate.Text = "19200";
			this.toolStripComboBox_baudRate.ToolTipText = "Select BAUD rate for connection";
			this.toolStripComboBox_baudRate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripComboBox_baudRate_or_portName_KeyPress);
			// 
			// toolStripComboBox_portName
			// 
			this.toolStripComboBox_portName.Name = "toolStripComboBox_portName";
			this.toolStripComboBox_portName.Size = new System.Drawing.Size(75, 35);
			this.toolStripComboBox_portName.ToolTipText = "Select name of port for connection";
			this.toolStripComboBox_portName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripComboBox_baudRate_or_portName_KeyPress);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripButton_lockRTS
			// 
			this.toolStripButton_lockRTS.AutoSize = false;
			this.toolStripButton_lockRTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_lockRTS.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripButton_lockRTS.Image")));
			this.toolStripButton_lockRTS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton_lockRTS.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_lockRTS.Name = "toolStripButton_lockRTS";
			this.toolStripButton_lockRTS.Size = new System.Drawing.Size(32, 32);
			this.toolStripButton_lockRTS.Text = "toolStripButton1";
			this.toolStripButton_lockRTS.ToolTipText = "Lock / unlock RTS pin";
			this.toolStripButton_lockRTS.Click += new System.EventHandler(this.toolStripButton_lockRTS_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(41, 32);
			this.toolStripLabel1.Text = "MODEL";
			// 
			// toolStripLabel_deviceModel
			// 
			this.toolStripLabel_deviceModel.AutoSize = false;
			this.toolStripLabel_deviceModel.Name = "toolStripLabel_deviceModel";
			this.toolStripLabel_deviceModel.Size = new System.Drawing.Size(95, 32);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new System.Drawing.Size(120, 32);
			this.toolStripLabel3.Text = "NUMBER OF CHANNELS";
			// 
			// toolStripLabel_numberOfChannels
			// 
			this.toolStripLabel_numberOfChannels.AutoSize = false;
			this.toolStripLabel_numberOfChannels.Name = "toolStripLabel_numberOfChannels";
			this.toolStripLabel_numberOfChannels.Size = new System.Drawing.Size(25, 32);
			// 
			// toolStripButton_about
			// 
			this.toolStripButton_about.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton_about.AutoSize = false;
			this.toolStripButton_about.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_about.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripButton_about.Image")));
			this.toolStripButton_about.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton_about.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_about.Name = "toolStripButton_about";
			this.toolStripButton_about.Size = new System.Drawing.Size(32, 32);
			this.toolStripButton_about.Text = "toolStripButton1";
			this.toolStripButton_about.ToolTipText = "About…";
			this.toolStripButton_about.Click += new System.EventHandler(this.toolStripButton_about_Click);
			// 
			// toolStripLabel6
			// 
			this.toolStripLabel6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel6.AutoSize = false;
			this.toolStripLabel6.Name = "toolStripLabel6";
			this.toolStripLabel6.Size = new System.Drawing.Size(5, 32);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel5
			// 
			this.toolStripLabel5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel5.AutoSize = false;
			this.toolStripLabel5.Name = "toolStripLabel5";
			this.toolStripLabel5.Size = new System.Drawing.Size(5, 32);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripLabel2.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripLabel2.Image")));
			this.toolStripLabel2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(89, 32);
			this.toolStripLabel2.Text = "toolStripLabel2";
			// 
			// toolStripLabel7
			// 
			this.toolStripLabel7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel7.AutoSize = false;
			this.toolStripLabel7.Name = "toolStripLabel7";
			this.toolStripLabel7.Size = new System.Drawing.Size(10, 32);
			// 
			// toolStripLabel10
			// 
			this.toolStripLabel10.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripLabel10.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripLabel10.Image")));
			this.toolStripLabel10.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripLabel10.Name = "toolStripLabel10";
			this.toolStripLabel10.Size = new System.Drawing.Size(119, 32);
			this.toolStripLabel10.Text = "toolStripLabel10";
			// 
			// toolStripLabel8
			// 
			this.toolStripLabel8.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel8.AutoSize = false;
			this.toolStripLabel8.Name = "toolStripLabel8";
			this.toolStripLabel8.Size = new System.Drawing.Size(5, 32);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripButton_information
			// 
			this.toolStripButton_information.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton_information.AutoSize = false;
			this.toolStripButton_information.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_information.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripButton_information.Image")));
			this.toolStripButton_information.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripButton_information.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_information.Name = "toolStripButton_information";
			this.toolStripButton_information.Size = new System.Drawing.Size(32, 32);
			this.toolStripButton_information.Text = "toolStripButton1";
			this.toolStripButton_information.ToolTipText = "Information box";
			this.toolStripButton_information.Click += new System.EventHandler(this.toolStripButton_information_Click);
			// 
			// toolStrip_lower
			// 
			this.toolStrip_lower.AutoSize = false;
			this.toolStrip_lower.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("toolStrip_lower.BackgroundImage")));
			this.toolStrip_lower.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip_lower.Items.AddRange(new ToolStripItem[] {this.toolStripLabel4, this.toolStripLabel_thresholdValue, this.toolStripSeparator3, this.toolStripSplitButton1, this.toolStripSeparator4, this.toolStripSplitButton2, this.toolStripSeparator6, this.toolStripSplitButton3, this.toolStripSeparator7, this.toolStripButton_scanLimit, this.toolStripLabel_scanLimit, this.toolStripSeparator5, this.toolStripButton_information, this.toolStripLabel9, this.toolStripSeparator11});
			this.toolStrip_lower.Location = new System.Drawing.Point(0, 35);
			this.toolStrip_lower.Name = "toolStrip_lower";
			this.toolStrip_lower.Size = new System.Drawing.Size(792, 35);
			this.toolStrip_lower.TabIndex = 5;
			this.toolStrip_lower.Text = "toolStrip1";
			// 
			// toolStripLabel4
			// 
			this.toolStripLabel4.Name = "toolStripLabel4";
			this.toolStripLabel4.Size = new System.Drawing.Size(66, 32);
			this.toolStripLabel4.Text = "THRESHOLD";
			this.toolStripLabel4.ToolTipText = "Threshold line level";
			// 
			// toolStripLabel_thresholdValue
			// 
			this.toolStripLabel_thresholdValue.AutoSize = false;
			this.toolStripLabel_thresholdValue.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.toolStripLabel_thresholdValue.Name = "toolStripLabel_thresholdValue";
			this.toolStripLabel_thresholdValue.Size = new System.Drawing.Size(75, 32);
			this.toolStripLabel_thresholdValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripSplitButton1
			// 
			this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripSplitButton1.DropDownItems.AddRange(new ToolStripItem[] {this.showToolStripMenuItem_current, this.averageX1ToolStripMenuItem_current, this.averageX3ToolStripMenuItem_current, this.averageX5ToolStripMenuItem_current});
			this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButton1.Name = "toolStripSplitButton1";
			this.toolStripSplitButton1.Size = new System.Drawing.Size(70, 32);
			this.toolStripSplitButton1.Text = "CURRENT";
			this.toolStripSplitButton1.ToolTipText = "Current value";
			this.toolStripSplitButton1.DropDownOpened += new System.EventHandler(this.toolStripButton_DropDownOpened);
			this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolStripSplitButton1_ButtonClick);
			// 
			// showToolStripMenuItem_current
			// 
			this.showToolStripMenuItem_current.Checked = true;
			this.showToolStripMenuItem_current.CheckOnClick = true;
			this.showToolStripMenuItem_current.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showToolStripMenuItem_current.Name = "showToolStripMenuItem_current";
			this.showToolStripMenuItem_current.Size = new System.Drawing.Size(150, 22);
			this.showToolStripMenuItem_current.Text = "Show";
			this.showToolStripMenuItem_current.ToolTipText = "Show current value";
			this.showToolStripMenuItem_current.Click += new System.EventHandler(this.showToolStripMenuItem_current_Click);
			// 
			// averageX1ToolStripMenuItem_current
			// 
			this.averageX1ToolStripMenuItem_current.Checked = true;
			this.averageX1ToolStripMenuItem_current.CheckOnClick = true;
			this.averageX1ToolStripMenuItem_current.CheckState = System.Windows.Forms.CheckState.Checked;
			this.averageX1ToolStripMenuItem_current.Name = "averageX1ToolStripMenuItem_current";
			this.averageX1ToolStripMenuItem_current.Size = new System.Drawing.Size(150, 22);
			this.averageX1ToolStripMenuItem_current.Text = "No smoothing";
			this.averageX1ToolStripMenuItem_current.ToolTipText = "No smoothing";
			this.averageX1ToolStripMenuItem_current.Click += new System.EventHandler(this.averageToolStripMenuItem_current_Click);
			// 
			// averageX3ToolStripMenuItem_current
			// 
			this.averageX3ToolStripMenuItem_current.CheckOnClick = true;
			this.averageX3ToolStripMenuItem_current.Name = "averageX3ToolStripMenuItem_current";
			this.averageX3ToolStripMenuItem_current.Size = new System.Drawing.Size(150, 22);
			this.averageX3ToolStripMenuItem_current.Text = "3x smoothing";
			this.averageX3ToolStripMenuItem_current.ToolTipText = "Smoothing - average 3 samples";
			this.averageX3ToolStripMenuItem_current.Click += new System.EventHandler(this.averageToolStripMenuItem_current_Click);
			// 
			// averageX5ToolStripMenuItem_current
			// 
			this.averageX5ToolStripMenuItem_current.CheckOnClick = true;
			this.averageX5ToolStripMenuItem_current.Name = "averageX5ToolStripMenuItem_current";
			this.averageX5ToolStripMenuItem_current.Size = new System.Drawing.Size(150, 22);
			this.averageX5ToolStripMenuItem_current.Text = "5x smoothing";
			this.averageX5ToolStripMenuItem_current.ToolTipText = "Smoothing - average 5 samples";
			this.averageX5ToolStripMenuItem_current.Click += new System.EventHandler(this.averageToolStripMenuItem_current_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripSplitButton2
			// 
			this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripSplitButton2.DropDownItems.AddRange(new ToolStripItem[] {this.showToolStripMenuItem_average, this.toolStripTextBox_average});
			this.toolStripSplitButton2.Image = ((System.Drawing.Image) (resources.GetObject("toolStripSplitButton2.Image")));
			this.toolStripSplitButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButton2.Name = "toolStripSplitButton2";
			this.toolStripSplitButton2.Size = new System.Drawing.Size(69, 32);
			this.toolStripSplitButton2.Text = "AVERAGE";
			this.toolStripSplitButton2.ToolTipText = "Average value";
			this.toolStripSplitButton2.DropDownOpened += new System.EventHandler(this.toolStripButton_DropDownOpened);
			this.toolStripSplitButton2.ButtonClick += new System.EventHandler(this.toolStripSplitButton2_ButtonClick);
			// 
			// showToolStripMenuItem_average
			// 
			this.showToolStripMenuItem_average.CheckOnClick = true;
			this.showToolStripMenuItem_average.Name = "showToolStripMenuItem_average";
			this.showToolStripMenuItem_average.Size = new System.Drawing.Size(111, 22);
			this.showToolStripMenuItem_average.Text = "Show";
			this.showToolStripMenuItem_average.ToolTipText = "Show averages";
			this.showToolStripMenuItem_average.Click += new System.EventHandler(this.showToolStripMenuItem_average_Click);
			// 
			// toolStripTextBox_average
			// 
			this.toolStripTextBox_average.AutoSize = false;
			this.toolStripTextBox_average.Name = "toolStripTextBox_average";
			this.toolStripTextBox_average.Size = new System.Drawing.Size(40, 21);
			this.toolStripTextBox_average.Text = "10";
			this.toolStripTextBox_average.TextBoxTextAlign = HorizontalAlignment.Right;
			this.toolStripTextBox_average.ToolTipText = "Averaging depth";
			this.toolStripTextBox_average.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBox_average_KeyPress);
			this.toolStripTextBox_average.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_average_KeyDown);
			this.toolStripTextBox_average.Click += new System.EventHandler(this.toolStripTextBox_average_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripSplitButton3
			// 
			this.toolStripSplitButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripSplitButton3.DropDownItems.AddRange(new ToolStripItem[] {this.showToolStripMenuItem_peakhold, this.resetToolStripMenuItem_peakhold});
			this.toolStripSplitButton3.Image = ((System.Drawing.Image) (resources.GetObject("toolStripSplitButton3.Image")));
			this.toolStripSplitButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButton3.Name = "toolStripSplitButton3";
			this.toolStripSplitButton3.Size = new System.Drawing.Size(75, 32);
			this.toolStripSplitButton3.Text = "PEAKHOLD";
			this.toolStripSplitButton3.ToolTipText = "Maximum value";
			this.toolStripSplitButton3.DropDownOpened += new System.EventHandler(this.toolStripButton_DropDownOpened);
			this.toolStripSplitButton3.ButtonClick += new System.EventHandler(this.toolStripSplitButton3_ButtonClick);
			// 
			// showToolStripMenuItem_peakhold
			// 
			this.showToolStripMenuItem_peakhold.Checked = true;
			this.showToolStripMenuItem_peakhold.CheckOnClick = true;
			this.showToolStripMenuItem_peakhold.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showToolStripMenuItem_peakhold.Name = "showToolStripMenuItem_peakhold";
			this.showToolStripMenuItem_peakhold.Size = new System.Drawing.Size(113, 22);
			this.showToolStripMenuItem_peakhold.Text = "Show";
			this.showToolStripMenuItem_peakhold.ToolTipText = "Show maximum values";
			this.showToolStripMenuItem_peakhold.Click += new System.EventHandler(this.showToolStripMenuItem_peakhold_Click);
			// 
			// resetToolStripMenuItem_peakhold
			// 
			this.resetToolStripMenuItem_peakhold.Name = "resetToolStripMenuItem_peakhold";
			this.resetToolStripMenuItem_peakhold.Size = new System.Drawing.Size(113, 22);
			this.resetToolStripMenuItem_peakhold.Text = "Reset";
			this.resetToolStripMenuItem_peakhold.ToolTipText = "Reset maximum values";
			this.resetToolStripMenuItem_peakhold.Click += new System.EventHandler(this.resetToolStripMenuItem_peakhold_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripButton_scanLimit
			// 
			this.toolStripButton_scanLimit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripButton_scanLimit.Image = ((System.Drawing.Bitmap) (resources.GetObject("toolStripButton_scanLimit.Image")));
			this.toolStripButton_scanLimit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_scanLimit.Name = "toolStripButton_scanLimit";
			this.toolStripButton_scanLimit.Size = new System.Drawing.Size(68, 32);
			this.toolStripButton_scanLimit.Text = "SCAN LIMIT";
			this.toolStripButton_scanLimit.ToolTipText = "Reset Scanning limits";
			this.toolStripButton_scanLimit.Click += new System.EventHandler(this.toolStripButton_scanLimit_Click);
			// 
			// toolStripLabel_scanLimit
			// 
			this.toolStripLabel_scanLimit.AutoSize = false;
			this.toolStripLabel_scanLimit.Name = "toolStripLabel_scanLimit";
			this.toolStripLabel_scanLimit.Size = new System.Drawing.Size(47, 32);
			this.toolStripLabel_scanLimit.Text = "NONE";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 35);
			// 
			// toolStripLabel9
			// 
			this.toolStripLabel9.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripLabel9.AutoSize = false;
			this.toolStripLabel9.Name = "toolStripLabel9";
			this.toolStripLabel9.Size = new System.Drawing.Size(5, 32);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(6, 35);
			// 
			// panel_barGraph
			// 
			this.panel_barGraph.Controls.Add(this.panel_bargraph_inner);
			this.panel_barGraph.Controls.Add(this.rcAxisLabelH_bargraph_bottom);
			this.panel_barGraph.Controls.Add(this.rcAxisLabelV_bargraph_left);
			this.panel_barGraph.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel_barGraph.Location = new System.Drawing.Point(0, 70);
			this.panel_barGraph.Name = "panel_barGraph";
			this.panel_barGraph.Size = new System.Drawing.Size(792, 403);
			this.panel_barGraph.TabIndex = 0;
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 473);
			this.Controls.Add(this.panel_barGraph);
			this.Controls.Add(this.toolStrip_lower);
			this.Controls.Add(this.toolStrip_upper);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MinimumSize = new System.Drawing.Size(800, 500);
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RC232-SA";
			this.Deactivate += new System.EventHandler(this.Form1_Deactivate);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Activated += new System.EventHandler(this.Form1_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
			this.panel_bargraph_inner.ResumeLayout(false);
			this.panel_bargraph_inner.PerformLayout();
			((System.ComponentModel.ISupportInitialize) this.pictureBox_dummy_rtsLocked).EndInit();
			((System.ComponentModel.ISupportInitialize) this.pictureBox_dummy_connected).EndInit();
			this.toolStrip_upper.ResumeLayout(false);
			this.toolStrip_upper.PerformLayout();
			this.toolStrip_lower.ResumeLayout(false);
			this.toolStrip_lower.PerformLayout();
			this.panel_barGraph.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private void OpenSerialPort()
		{
			Misc.connection.BaudRate = Convert.ToInt32(this.toolStripComboBox_baudRate.Text);
			Misc.connection.PortName = this.toolStripComboBox_portName.Text;
			Misc.connection.Open();
			Misc.connection.Reset();
		}
		
		private float ScaleRSSI(byte _rssi)
		{
			float returnValue;
			
			double value;
			if (Misc.moduleData.RSSITwosComplement == false)
			{
				value = Misc.moduleData.RSSIScaleFactor * _rssi;
				returnValue = (float) (Misc.moduleData.RSSIOffset + value);
			}
			else
			{
				value = Misc.moduleData.RSSIScaleFactor * TwosComplementByte(_rssi);
				returnValue = (float) (Misc.moduleData.RSSIOffset + value);
			}
			
			return returnValue;
		}
		
		private int TwosComplementByte(byte _byte)
		{
			if (_byte < 128)
				return _byte;
			else
				return _byte - 256;
		}
		
		private void SetPowerAveraging(int _depth, float _initialValue)
		{
			if (_depth >= 1)
			{
				MovingAverage[] averages = new MovingAverage[Misc.moduleData.NumberOfChannels];
				Misc.averagingDepth = _depth;
				for (int i = 0; i < Misc.moduleData.NumberOfChannels; i++)
				{
					float initialValue;
					if (Misc.powerAverages == null || i >= Misc.powerAverages.Length)
					{
						initialValue = _initialValue;
					}
					else
					{
						initialValue = Misc.powerAverages[i].Value;
					}
					averages[i] = new MovingAverage(_depth, initialValue);
				}
				Misc.powerAverages = averages;
			}
		}
		
		private void InitializeBars()
		{
			rcBarGraph.NumberOfBars = Misc.moduleData.NumberOfChannels;
			rcBarGraph.Maximum = Misc.powerMax;
			rcBarGraph.Minimum = Misc.powerMin;
			
			rcBarGraph.Fill(rcBarGraph.Minimum);
			rcBarGraph.ThresholdLevel = (rcBarGraph.Maximum + rcBarGraph.Minimum) / 2;
			
			
			rcBarGraph.CursorLayerIndex = Constant.MAIN_BARS_LAYER;
			rcBarGraph.set_ThresholdEnable(Constant.THRESHOLD_LAYER, true);
            rcBarGraph.set_ColorFill(Constant.MAIN_BARS_LAYER, Constant.MAIN_BARS_COLOR);
            rcBarGraph.set_ColorThreshold(Constant.MAIN_BARS_LAYER, Constant.THRESHOLD_COLOR);
            rcBarGraph.set_ColorFill(Constant.AVERAGE_LAYER, Constant.AVERAGE_COLOR);
            rcBarGraph.set_ColorBorder(Constant.AVERAGE_LAYER, Constant.AVERAGE_COLOR);
            rcBarGraph.set_RelativeBarWidth(Constant.AVERAGE_LAYER, Constant.AVERAGE_WIDTH);
			rcBarGraph.MarkerHeight = Constant.PEAKHOLD_HEIGHT;
            rcBarGraph[Constant.PEAKHOLD_LAYER] = DravaRiaBarStyle.MARKER;
            rcBarGraph.set_ColorFill(Constant.PEAKHOLD_LAYER, Constant.PEAKHOLD_COLOR);
            rcBarGraph.set_ColorBorder(Constant.PEAKHOLD_LAYER, Constant.PEAKHOLD_COLOR);
            rcBarGraph.set_RelativeBarWidth(Constant.PEAKHOLD_LAYER, Constant.PEAKHOLD_WIDTH);
			
            rcAxisLabelV_bargraph_left.Minimum = rcBarGraph.Minimum;
            rcAxisLabelV_bargraph_left.Maximum = rcBarGraph.Maximum;
			
            rcAxisLabelH_bargraph_bottom.Minimum = 1;
            rcAxisLabelH_bargraph_bottom.Maximum = Misc.moduleData.NumberOfChannels;
            rcAxisLabelH_bargraph_bottom.FirstValueToShow = 1;
            rcAxisLabelH_bargraph_bottom.Step = 2;
            rcAxisLabelH_bargraph_bottom.Margin = rcBarGraph.FirstBarCenterX;
            rcAxisLabelH_bargraph_bottom.Width = panel_bargraph_inner.Width;

            rcBarGraph.set_Visible(Constant.MAIN_BARS_LAYER, true);
            rcBarGraph.set_Visible(Constant.AVERAGE_LAYER, false);
            rcBarGraph.set_Visible(Constant.PEAKHOLD_LAYER, true);
		}
		
		private void InitializeBarsAtBeginning()
		{
			rcBarGraph.NumberOfBars = 10;
			rcBarGraph.Maximum = -10;
			rcBarGraph.Minimum = -100;
			
			rcBarGraph.Fill(-80);
			rcBarGraph.set_Item(Constant.MAIN_BARS_LAYER, 5, -20);
			rcBarGraph.set_Item(Constant.PEAKHOLD_LAYER, 5, -20);			
			rcBarGraph.CursorLayerIndex = Constant.MAIN_BARS_LAYER;
			rcBarGraph.set_ThresholdEnable(Constant.THRESHOLD_LAYER, false);
            rcBarGraph.set_ColorFill(Constant.MAIN_BARS_LAYER, Constant.MAIN_BARS_COLOR);
            rcBarGraph.set_ColorThreshold(Constant.MAIN_BARS_LAYER, Constant.THRESHOLD_COLOR);
            rcBarGraph.set_ColorFill(Constant.AVERAGE_LAYER, Constant.AVERAGE_COLOR);
            rcBarGraph.set_ColorBorder(Constant.AVERAGE_LAYER, Constant.AVERAGE_COLOR);
            rcBarGraph.set_RelativeBarWidth(Constant.AVERAGE_LAYER, Constant.AVERAGE_WIDTH);
			rcBarGraph.MarkerHeight = Constant.PEAKHOLD_HEIGHT;
            rcBarGraph[Constant.PEAKHOLD_LAYER] = DravaRiaBarStyle.MARKER;
            rcBarGraph.set_ColorFill(Constant.PEAKHOLD_LAYER, Constant.PEAKHOLD_COLOR);
            rcBarGraph.set_ColorBorder(Constant.PEAKHOLD_LAYER, Constant.PEAKHOLD_COLOR);
            rcBarGraph.set_RelativeBarWidth(Constant.PEAKHOLD_LAYER, Constant.PEAKHOLD_WIDTH);
			
            rcAxisLabelV_bargraph_left.Minimum = rcBarGraph.Minimum;
            rcAxisLabelV_bargraph_left.Maximum = rcBarGraph.Maximum;
			
            rcAxisLabelH_bargraph_bottom.Minimum = 1;
            rcAxisLabelH_bargraph_bottom.Maximum = rcBarGraph.NumberOfBars;
            rcAxisLabelH_bargraph_bottom.FirstValueToShow = 1;
            rcAxisLabelH_bargraph_bottom.Step = 2;
            rcAxisLabelH_bargraph_bottom.Margin = rcBarGraph.FirstBarCenterX;
            rcAxisLabelH_bargraph_bottom.Width = panel_bargraph_inner.Width;

            rcBarGraph.set_Visible(Constant.MAIN_BARS_LAYER, true);
            rcBarGraph.set_Visible(Constant.AVERAGE_LAYER, false);
            rcBarGraph.set_Visible(Constant.PEAKHOLD_LAYER, true);
	    }
		
		private void Form1_Load(object sender, EventArgs e)
		{
			AppSettings.filePath = Constant.PATH_APPSETTINGS;
			AppSettings.LoadFromFile();
			
			if (AppSettings.showLicenceSplash == true)
			{
				RCLicenceSplashControl dlgLicense = new RCLicenceSplashControl();
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager("RCSpectrAn.MyResources", System.Reflection.Assembly.GetExecutingAssembly());
				dlgLicense.LicenceText = ((string) (resources.GetObject("Licence.TextFile")));
				
				dlgLicense.Title = Constant.APP_NAME;
				dlgLicense.Copyright = Constant.APP_SPLASH_COPYRIGHT;
				
				dlgLicense.ShowDialog(this);
				if (dlgLicense.UserHasPressed == RCLicenceSplashControl.PRESSED_ACCEPT)
				{
					AppSettings.showLicenceSplash = dlgLicense.IsCheckedDontShowAgain == false;
				}
				else
				{
					Application.Exit();
				}
			}
			
			
			
			string[] availablePorts = Misc.connection.GetAvailablePorts();
			System.Array.Sort(availablePorts);
			toolStripComboBox_portName.Items.AddRange(availablePorts);
			if (availablePorts.Length > 0)
			{
				toolStripComboBox_portName.Text = availablePorts[0];
			}
			
			
			
			
			
			SetCaption();
			
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en");
			
			formInfo = new FormInfo();
			formInfo.Activated += new System.EventHandler(this.FormInfo_Activated);
			formInfo.Deactivate += new System.EventHandler(this.FormInfo_Deactivate);
			rcBarGraph.OnCursorPositionChanged += new OnCursorChangedEventHandler(this.CursorPositionChangedEH);
			rcBarGraph.OnCursorValueChanged += new OnCursorChangedEventHandler(this.CursorPositionChangedEH);
			
			InitializeBarsAtBeginning();
		}
		
		private void Form1_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			Misc.connection.InterruptWaitingForByte();
			Misc.isConnected = false;
			Misc.flagFinishAllThreads = true;
			
			AppSettings.SaveToFile();
		}
		
		private void Form1_Resize(object sender, EventArgs e)
		{
			rcAxisLabelH_bargraph_bottom.Margin = rcBarGraph.FirstBarCenterX;
			rcAxisLabelH_bargraph_bottom.Width = panel_bargraph_inner.Width;
		}
		
		private void ConnectAndAcquire(RCDialogBoxControl _dlg)
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			InterfaceEnabler(InterfaceEnablerVariants.CONNECTED);
			
			Misc.connection.BaudRate = Convert.ToInt32(this.toolStripComboBox_baudRate.Text);
			Misc.connection.PortName = this.toolStripComboBox_portName.Text;
			Misc.connection.Open();
			Misc.connection.Reset();
			Misc.connection.SeqGoToConfigurationMode(Constant.TIMEOUT_WAITING_FOR_PROMPT);
			
			_dlg.MessageText = Constant.DIALOG_PROMPT_RECEIVED;
			Misc.connection.SeqLoadConfigurationMemory();
			
			
			Misc.configMemory = new Galnetia.ConfigurationMemory();
			Misc.configMemory.LoadFromByteArray(Misc.connection.ConfigurationMemoryBuffer);
			Misc.moduleData.LoadFromFile(Constant.PATH_MODULE_DATA_FILES + 
				Misc.configMemory.GetDeviceModel() + Constant.PATH_MODULE_DATA_FILES_EXT);
			if (Misc.moduleData.VersionsMatch(Galnetia.ModuleData.SupportedRMDVersionNumber) == -1)
			{
				RCDialogBoxControl.ShowError(this, Constant.MSG_RMD_VERSION_NOT_SUPPORTED);
			}
			
			this.toolStripLabel_deviceModel.Text = Misc.moduleData.DeviceModel;
			formInfo.DeviceModel = Misc.moduleData.DeviceModel;
			formInfo.ChannelWidth = Misc.moduleData.FrequencyChannelWidth;
			formInfo.FirstChannelsFrequency = Misc.moduleData.FrequencyChannelFirstCenter;
			formInfo.NumberOfChannels = Misc.moduleData.NumberOfChannels;
			this.toolStripLabel_numberOfChannels.Text = Convert.ToString(Misc.moduleData.NumberOfChannels);
            if (Misc.moduleData.RSSIScaleMinMaxGiven == true)
			{
				Misc.powerMax = Misc.moduleData.RSSIScaleMax;
				Misc.powerMin = Misc.moduleData.RSSIScaleMin;
			}
			else
			{
				Misc.powerMax = ScaleRSSI((byte) Misc.moduleData.RSSISaturation);
				Misc.powerMin = ScaleRSSI(0);
			}
			InitializeBars();
			
			SetPowerAveraging(Convert.ToInt32(this.toolStripTextBox_average.Text), Misc.powerMin);
			
			Misc.isConnected = true;
			this.Focus();
			
			System.Threading.Thread th = this.thPoolRSSI;
			if (th != null)
			{
				th.Abort();
			}
			th = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(ThPoolRSSIProcedure));
			this.thPoolRSSI = th;
			th.Start(this);
			
			this.toolStripButton_connect.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox_dummy_connected.Image")));
			SetCaption();
		}
		
		private void SetCaption()
		{
			string port;
			string stopped;
			if (Misc.flagRSSIThreadWait == true)
			{
				stopped = " [STOPPED]";
			}
			else
			{
				stopped = "";
			}
			
			if (Misc.isConnected == true)
			{
				port = "@" + Misc.connection.PortName + " ";
			}
			else
			{
				port = "";
			}
			Text = string.Format("{0}{1}{2}", port, Constant.APP_CAPTION, stopped);
		}
		
		private void Disconnect()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			Misc.connection.Close();
			System.Threading.Thread th = this.thPoolRSSI;
			if (th != null)
			{
				th.Abort();
			}
			Misc.isConnected = false;
			
			this.toolStripButton_connect.Image = ((System.Drawing.Image) (resources.GetObject("toolStripButton_connect.Image")));
			InterfaceEnabler(InterfaceEnablerVariants.DISCONNECTED);
			SetCaption();
            this.toolStripLabel_numberOfChannels.Text = "";
			this.toolStripLabel_deviceModel.Text = "";
		}
		
		private void button_connect_Click(System.Object sender, System.EventArgs e)
		{
			RCDialogBoxControl dlg = new RCDialogBoxControl(Constant.DIALOG_PROMPT_WAITING, "", RCDialogBoxButtons.NONE, RCDialogBoxIcon.MODULE_PROMPT, true);
			formInfo.Visible = false;
			Misc.flagRSSIThreadWait = false;
			
			if (!Misc.isConnected)
			{
				try
				{
					dlg.Show(this);
					ConnectAndAcquire(dlg);
				}
				catch (WaitingForByteTimeoutException)
				{
					RCDialogBoxControl.ShowError(this, Constant.MSG_PROMPT_TIMEOUT);
					Disconnect();
				}
				catch (OtherCharacterThanPromptReceivedException)
				{
					RCDialogBoxControl.ShowError(this, Constant.MSG_OTHER_CHARACTER_THAN_PROMPT);
					Disconnect();
				}
				catch (System.IO.FileNotFoundException ex)
				{
					RCDialogBoxControl.ShowError(this, Constant.MSG_FILE_NOT_FOUND + ex.Message);
					Disconnect();
				}
				catch (UnauthorizedAccessException ex)
				{
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n" + ex.Message);
					Disconnect();
				}
				catch (ArgumentException ex)
				{
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n" + ex.Message);
					Disconnect();
				}
				catch (InvalidOperationException ex)
				{
					RCDialogBoxControl.ShowError(this, Constant.MSG_ERR_CONNECT + "\n" + ex.Message);
					Disconnect();
				}
				catch (System.Exception ex)
				{
					InterfaceEnabler(InterfaceEnablerVariants.DISCONNECTED);
					RCDialogBoxControl.ShowError(this, "Error!\nAdditional information:\n" + ex.ToString());
					Disconnect();
				}
				finally
				{
					dlg.Close();
				}
			}
			else
			{
				Disconnect();
			}
		}

		
		private void rcBarGraph_MouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (Misc.scanLimitDrag == true)
			{
				Misc.ScanLimit2 = rcBarGraph.GetNearestBarIndex(e.X);
				this.toolStripLabel_scanLimit.Text = Convert.ToString(Misc.ScanLimitLow + 1) + "-" + Convert.ToString(Misc.ScanLimitHigh + 1);
				Misc.scanLimitDrag = false;
				Misc.scanLimitEnable = true;
				Invalidate();
			}
		}
		
		private void rcBarGraph_Paint(System.Object sender, System.Windows.Forms.PaintEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;
			
			
			 if (Misc.scanLimitDrag == true)
			{
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(Constant.SCANLIMIT_SHADE_ALPHA, Constant.SCANLIMIT_SHADE_COLOR));
				int left = (int) (rcBarGraph.GetBarCenter(Misc.ScanLimitLow) - rcBarGraph.GetBarCenter(0));
				
				g.FillRectangle(brush, 0, 0, left, rcBarGraph.Height);
				int right = (int) (rcBarGraph.GetBarCenter(Misc.ScanLimitHigh) + rcBarGraph.GetBarCenter(0));
				g.FillRectangle(brush, right, 0, rcBarGraph.Width - right, rcBarGraph.Height);
				brush.Dispose();
			}
			else if (Misc.scanLimitEnable == true)
			{
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(Constant.SCANLIMIT_SHADE_ALPHA, Constant.SCANLIMIT_SHADE_COLOR));
				int left = (int) (rcBarGraph.GetBarCenter(Misc.ScanLimitLow) - rcBarGraph.GetBarCenter(0));
				g.FillRectangle(brush, 0, 0, left, rcBarGraph.Height);
				int right = (int) (rcBarGraph.GetBarCenter(Misc.ScanLimitHigh) + rcBarGraph.GetBarCenter(0));
				g.FillRectangle(brush, right, 0, rcBarGraph.Width - right, rcBarGraph.Height);
				brush.Dispose();
			}
			
		}

		
		private static int prevCursorBarIndex = -1;
		private void rcBarGraph_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == Constant.MOUSE_BUTTON_THRESHOLD || e.Button == Constant.MOUSE_BUTTON_CURSOR)
			{
				rcBarGraph_MouseDown(sender, e);
			}
			
			if (e.Button == Constant.MOUSE_BUTTON_CURSOR)
			{
				if (ModifierKeys == Constant.SCANLIMIT_KEY)
				{
					if (Misc.scanLimitDrag == true)
					{
						Misc.ScanLimit2 = rcBarGraph.GetNearestBarIndex(e.X);
						this.toolStripLabel_scanLimit.Text = Convert.ToString(Misc.ScanLimitLow + 1) + "-" + Convert.ToString(Misc.ScanLimitHigh + 1);
						rcBarGraph.Invalidate();
					}
				}
				else if (Misc.scanLimitDrag == true)
				{
					Misc.scanLimitDrag = false;
					Misc.scanLimitEnable = false;
					this.toolStripLabel_scanLimit.Text = Constant.TXT_SCAN_LIMIT_NONE;
					rcBarGraph.Invalidate();
				}
			}
		}
		
		private void rcBarGraph_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == Constant.MOUSE_BUTTON_THRESHOLD)
			{
				rcBarGraph.ThresholdLevel = rcBarGraph.GetValueForY(e.Y);
				if (rcBarGraph.ThresholdLevel <= rcBarGraph.Maximum && rcBarGraph.ThresholdLevel >= rcBarGraph.Minimum)
				{
					this.toolStripLabel_thresholdValue.Text = System.Convert.ToString(System.Math.Round(rcBarGraph.ThresholdLevel, 0)) + " dBm";
				}
				else
				{
					this.toolStripLabel_thresholdValue.Text = "";
				}
				rcBarGraph.set_ThresholdEnable(Constant.THRESHOLD_LAYER, true);
			}
			if (e.Button == Constant.MOUSE_BUTTON_CURSOR && System.Windows.Forms.Control.ModifierKeys == Keys.None)
			{
				int newCursorBarIndex = rcBarGraph.GetNearestBarIndex(e.X);
				if (newCursorBarIndex != prevCursorBarIndex)
				{
					rcBarGraph.CursorBarIndex = newCursorBarIndex;
					prevCursorBarIndex = newCursorBarIndex;
				}
			}
			if (e.Button == Constant.MOUSE_BUTTON_LIMIT_SCANNING && System.Windows.Forms.Control.ModifierKeys == Constant.SCANLIMIT_KEY && !Misc.scanLimitDrag)
			{
				Misc.ScanLimit1 = rcBarGraph.GetNearestBarIndex(e.X);
				Misc.ScanLimit2 = Misc.ScanLimit1;
				Misc.scanLimitDrag = true;
			}
		}
		
		private static void ThPoolRSSIProcedure(object _param)
		{
			int i;
			float newPower;
			
			Form1 frm = (Form1) _param;
			i = 0;
			while (!Misc.flagFinishAllThreads && Misc.isConnected == true)
			{
				if (Misc.flagRSSIThreadWait == true)
				{
					System.Windows.Forms.Application.DoEvents();
					System.Threading.Thread.Sleep(1);
				}
				else
				{
					try
					{
						Misc.connection.SeqGetRSSI();
						System.Threading.Thread.Sleep(1);
						newPower = frm.ScaleRSSI(Misc.connection.AwaitedByte);
						int depth = Misc.currentAveragingDepth;
						if (depth > 1)
						{
							for (int j = 1; j < depth; j++)
							{
								Misc.connection.SeqGetRSSI();
								System.Threading.Thread.Sleep(1);
								newPower += frm.ScaleRSSI(Misc.connection.AwaitedByte);
							}
							newPower /= depth;
						}
						// Mono's drawing is not thread-safe: the bars are set on the window thread.
						frm.Invoke((MethodInvoker) delegate
						{
							frm.rcBarGraph.set_Item(Constant.MAIN_BARS_LAYER, i, newPower);
							if (Misc.powerAverages[i].IsVirgin == true)
							{
								Misc.powerAverages[i].Set(newPower);
							}
							else
							{
								Misc.powerAverages[i].Value = newPower;
							}
							frm.rcBarGraph.set_Item(Constant.AVERAGE_LAYER, i, Misc.powerAverages[i].Value);
							if (frm.rcBarGraph.get_Item(Constant.PEAKHOLD_LAYER, i) < newPower)
							{
								frm.rcBarGraph.set_Item(Constant.PEAKHOLD_LAYER, i, newPower);
							}
						});
						
						if (Misc.scanLimitEnable == true)
						{
							// scanning between limits
							if (Misc.ScanLimitLow == Misc.ScanLimitHigh)
							{
								if (i != Misc.ScanLimitLow)
								{
									i = Misc.ScanLimitLow;
									Misc.connection.SeqChangeCurrentChannel((byte) (i + 1));
								}
							}
							else
							{
								//select next for scanning
								i = i + 1;
								if (i < Misc.ScanLimitLow || i > System.Math.Min(Misc.ScanLimitHigh, Misc.moduleData.NumberOfChannels - 1))
								{
									i = System.Math.Max(Misc.ScanLimitLow, 0);
								}
								if (i == Misc.moduleData.NumberOfChannels)
								{
									i = 0;
								}
							    Misc.connection.SeqChangeCurrentChannel((byte) (i + 1));
							} //end if
						}
						else
						{
							//select next for scanning
							i = i + 1;
							if (i >= Misc.moduleData.NumberOfChannels)
							{
								i = 0;
							}
						    Misc.connection.SeqChangeCurrentChannel((byte) (i + 1));
						} //end if
						System.Threading.Thread.Sleep(0);
					}
					catch (Exception)
					{
						//Ignore reception errors
					}
				} //end if
			} //end while
		}
		
		private void toolStripButton_lockRTS_Click(System.Object sender, System.EventArgs e)
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
			if (Misc.connection.LockRTSLine == false)
			{
				Misc.connection.RTSPinState = PinState.HIGH;
				Misc.connection.LockRTSLine = true;
				this.toolStripButton_lockRTS.Image = ((System.Drawing.Image) (resources.GetObject("pictureBox_dummy_rtsLocked.Image")));
			}
			else
			{
				Misc.connection.LockRTSLine = false;
				this.toolStripButton_lockRTS.Image = ((System.Drawing.Image) (resources.GetObject("toolStripButton_lockRTS.Image")));
			}
		}
		
		private void toolStripComboBox_baudRate_or_portName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				button_connect_Click(this, new System.EventArgs());
			}
		}

		private void showToolStripMenuItem_current_Click(System.Object sender, System.EventArgs e)
		{
			rcBarGraph.set_Visible(Constant.MAIN_BARS_LAYER, this.showToolStripMenuItem_current.Checked);
		}
		
		private void showToolStripMenuItem_average_Click(System.Object sender, System.EventArgs e)
		{
			rcBarGraph.set_Visible(Constant.AVERAGE_LAYER, this.showToolStripMenuItem_average.Checked);
		}
		
		private void showToolStripMenuItem_peakhold_Click(System.Object sender, System.EventArgs e)
		{
			rcBarGraph.set_Visible(Constant.PEAKHOLD_LAYER, this.showToolStripMenuItem_peakhold.Checked);
		}
		
		private void resetToolStripMenuItem_peakhold_Click(System.Object sender, System.EventArgs e)
		{
			for (int i = 0; i < rcBarGraph.NumberOfBars; i++)
			{
				rcBarGraph.set_Item(Constant.PEAKHOLD_LAYER, i, rcBarGraph.get_Item(Constant.MAIN_BARS_LAYER, i));
			}
		}
		
		private void averageToolStripMenuItem_current_Click(System.Object sender, System.EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem) sender;
			this.averageX1ToolStripMenuItem_current.Checked = false;
			this.averageX3ToolStripMenuItem_current.Checked = false;
			this.averageX5ToolStripMenuItem_current.Checked = false;
			item.Checked = true;
			if (this.averageX1ToolStripMenuItem_current.Checked == true)
			{
				Misc.currentAveragingDepth = 1;
			}
			if (this.averageX3ToolStripMenuItem_current.Checked == true)
			{
				Misc.currentAveragingDepth = 3;
			}
			if (this.averageX5ToolStripMenuItem_current.Checked == true)
			{
				Misc.currentAveragingDepth = 5;
			}
		}
		
		private void toolStripSplitButton1_ButtonClick(System.Object sender, System.EventArgs e)
		{
			if (this.showToolStripMenuItem_current.Checked == true)
			{
				this.showToolStripMenuItem_current.Checked = false;
			}
			else
			{
				this.showToolStripMenuItem_current.Checked = true;
			}
			showToolStripMenuItem_current_Click(sender, e);
		}
		
		private void toolStripSplitButton2_ButtonClick(System.Object sender, System.EventArgs e)
		{
			if (this.showToolStripMenuItem_average.Checked == true)
			{
				this.showToolStripMenuItem_average.Checked = false;
			}
			else
			{
				this.showToolStripMenuItem_average.Checked = true;
			}
			showToolStripMenuItem_average_Click(sender, e);
		}
		
		private void toolStripSplitButton3_ButtonClick(System.Object sender, System.EventArgs e)
		{
			if (this.showToolStripMenuItem_peakhold.Checked == true)
			{
				this.showToolStripMenuItem_peakhold.Checked = false;
			}
			else
			{
				this.showToolStripMenuItem_peakhold.Checked = true;
			}
			showToolStripMenuItem_peakhold_Click(sender, e);
		}
		
		private void toolStripTextBox_average_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				try
				{
					int newDepth = Convert.ToInt32(this.toolStripTextBox_average.Text);
					if (newDepth >= 1 && newDepth <= Constant.AVERAGE_MAX_DEPTH)
					{
						SetPowerAveraging(newDepth, Misc.powerMin);
					}
				}
				catch (FormatException)
				{
					
				}
				catch (OverflowException)
				{
					
				}
				finally
				{
					this.toolStripTextBox_average.Text = Convert.ToString(Misc.averagingDepth);
					this.toolStripTextBox_average.PerformClick();
				}
			}
		}
		
		/// <summary>
		/// Under Mono, Enter in a ToolStripTextBox raises KeyDown but no KeyPress '\r'.
		/// </summary>
		private void toolStripTextBox_average_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				e.SuppressKeyPress = true;
				toolStripTextBox_average_KeyPress(sender, new System.Windows.Forms.KeyPressEventArgs('\r'));
			}
		}
		
		/// <summary>
		/// Under Mono, Enter in the open drop-down goes to the drop-down, which clicks the selected
		/// box instead of raising its KeyDown. Once an input is handled the box shows the depth again,
		/// so the click that its PerformClick raises changes nothing.
		/// </summary>
		private void toolStripTextBox_average_Click(object sender, System.EventArgs e)
		{
			if (this.toolStripTextBox_average.Text != Convert.ToString(Misc.averagingDepth))
			{
				toolStripTextBox_average_KeyPress(sender, new System.Windows.Forms.KeyPressEventArgs('\r'));
			}
		}
		
		private void InterfaceEnabler(InterfaceEnablerVariants _variant)
		{
			switch (_variant)
			{
				case InterfaceEnablerVariants.CONNECTED:
				{
					this.toolStripButton_lockRTS.Enabled = false;
					this.toolStripComboBox_baudRate.Enabled = false;
					this.toolStripComboBox_portName.Enabled = false;
					break;
				}
				case InterfaceEnablerVariants.DISCONNECTED:
				{
					this.toolStripButton_lockRTS.Enabled = true;
					this.toolStripComboBox_baudRate.Enabled = true;
					this.toolStripComboBox_portName.Enabled = true;
					break;
				}
			}
		}

		private void toolStripButton_scanLimit_Click(System.Object sender, System.EventArgs e)
		{
			Misc.scanLimitEnable = false;
			this.toolStripLabel_scanLimit.Text = Constant.TXT_SCAN_LIMIT_NONE;
			rcBarGraph.Invalidate();
		}
		
		private void toolStripButton_information_Click(System.Object sender, System.EventArgs e)
		{
			if (formInfo.Visible == false)
			{
				int width = this.Width - formInfo.Width + Constant.FORMINFO_OFFSET_X;
				formInfo.Location = new Point(this.Location.X + width, this.Location.Y + Constant.FORMINFO_OFFSET_Y);
				formInfo.Show();
			}
			else
			{
				formInfo.Close();
			}
		}
		
		private void CursorPositionChangedEH(object sender, OnCursorChangedEventArgs e)
		{
			formInfo.CurrentValue = e.m_value[Constant.MAIN_BARS_LAYER, e.m_barIndex];
			formInfo.AverageValue = e.m_value[Constant.AVERAGE_LAYER, e.m_barIndex];
			formInfo.PeakholdValue = e.m_value[Constant.PEAKHOLD_LAYER, e.m_barIndex];
			formInfo.SelectedChannelNumber = e.m_barIndex + 1;
			this.Invoke(new FormInfo.UpdateUIDelegate(formInfo.UpdateUI));
		}
		
		private void toolStripButton_about_Click(object sender, EventArgs e)
		{
			RCAboutBoxControl dlg = new RCAboutBoxControl();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager("RCSpectrAn.MyResources", System.Reflection.Assembly.GetExecutingAssembly());

			int height = (this.Height - dlg.Height) / 2;
			int width = (this.Width - dlg.Width) / 2;
			dlg.Location = new Point(this.Location.X + width, this.Location.Y + height);
			
			dlg.caption = Constant.ABOUT_CAPTION;
			dlg.aboutText = ((string) (resources.GetObject("About.Textfile")));
			dlg.version = Constant.APP_VERSION;
			dlg.ShowDialog(this);
			dlg.Dispose();
		}
		
		private void Form1_Activated(object sender, EventArgs e)
		{
			if (formInfo.TopMost != true)
			{
				formInfo.TopMost = true;
			}
		}
		
		private void FormInfo_Activated(object sender, EventArgs e)
		{
			if (formInfo.TopMost != true)
			{
				formInfo.TopMost = true;
			}
		}
		
		private void Form1_Deactivate(object sender, EventArgs e)
		{
			if (formInfo.TopMost == true && formInfo.Visible == true)
			{
				formInfo.TopMost = false;
			}
		}
		
		private void FormInfo_Deactivate(object sender, EventArgs e)
		{
		}
		
		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				Misc.flagRSSIThreadWait = !Misc.flagRSSIThreadWait;
				SetCaption();
			}
		}

		private void toolStripButton_DropDownOpened(object sender, EventArgs e)
		{
			formInfo.Hide();
		}
	}
}
