/*
 * Provides a small, topmost, 90%-opaque tool window that shows a channel's number, frequency and
 * width, the band edges, and current, average and peak-hold levels in dBm. Properties store values
 * in fields and either write labels at once or leave them for UpdateUI, which copies every field
 * to its label in one pass. UpdateLabelsWithFrequencies derives the frequencies from a channel
 * width in kHz and a first-channel frequency in MHz. SetFreqLayout hides the frequency rows and
 * shortens the window when either input is negative. A user close only hides the form, so callers
 * can show it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RCSpectrAn {
	public class FormInfo : System.Windows.Forms.Form {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label_selChannelFreqText;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label_freqBandText;
		private System.Windows.Forms.Label label_channelWidthText;
		private System.Windows.Forms.Label label_model;
		private System.Windows.Forms.Label label_freqBand;
		private System.Windows.Forms.Label label_selChannelNumber;
		private System.Windows.Forms.Label label_selChannelFreq;
		private System.Windows.Forms.Label label_channelWidth;
		private System.Windows.Forms.Label label_valCurrent;
		private System.Windows.Forms.Label label_valAverage;
		private System.Windows.Forms.Label label_valPeakhold;
		private System.ComponentModel.IContainer components = null;

		private float	channelWidth;
		private float	firstChannelsFrequency;
		private float	currentValue;
		private float	averageValue;
		private float	peakholdValue;
		private int		selectedChannelNumber;
		private int		numberOfChannels;
		private bool	updateAsynchronously;
		private string	deviceModel;
		private bool	showOnTop;

		public delegate void UpdateUIDelegate();

		/// <summary>
		/// These initial values stay in the fields until callers set the properties. The labels
		/// keep their designer text until the first label update.
		/// </summary>
		public FormInfo() {
			InitializeComponent();

			channelWidth					= 10;
			firstChannelsFrequency			= 100;
			currentValue					= -100;
			averageValue					= -110;
			peakholdValue					= -120;
			selectedChannelNumber			= 10;
			numberOfChannels				= 69;
			updateAsynchronously			= true;
			showOnTop						= true;

			MinimizeBox						= false;
			MaximizeBox						= false;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.label1 = new System.Windows.Forms.Label();
			this.label_selChannelFreqText = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label_freqBandText = new System.Windows.Forms.Label();
			this.label_channelWidthText = new System.Windows.Forms.Label();
			this.label_model = new System.Windows.Forms.Label();
			this.label_freqBand = new System.Windows.Forms.Label();
			this.label_selChannelNumber = new System.Windows.Forms.Label();
			this.label_selChannelFreq = new System.Windows.Forms.Label();
			this.label_channelWidth = new System.Windows.Forms.Label();
			this.label_valCurrent = new System.Windows.Forms.Label();
			this.label_valAverage = new System.Windows.Forms.Label();
			this.label_valPeakhold = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(93, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Selected channel:";
			// 
			// label_selChannelFreqText
			// 
			this.label_selChannelFreqText.AutoSize = true;
			this.label_selChannelFreqText.Location = new System.Drawing.Point(12, 51);
			this.label_selChannelFreqText.Name = "label_selChannelFreqText";
			this.label_selChannelFreqText.Size = new System.Drawing.Size(102, 13);
			this.label_selChannelFreqText.TabIndex = 0;
			this.label_selChannelFreqText.Text = "Selected frequency:";
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 102);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(73, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Current value:";
			// 
			// label4
			// 
			this.label4.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 123);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(79, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Average value:";
			// 
			// label7
			// 
			this.label7.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(12, 144);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(84, 13);
			this.label7.TabIndex = 0;
			this.label7.Text = "Peakhold value:";
			// 
			// label_freqBandText
			// 
			this.label_freqBandText.AutoSize = true;
			this.label_freqBandText.Location = new System.Drawing.Point(12, 72);
			this.label_freqBandText.Name = "label_freqBandText";
			this.label_freqBandText.Size = new System.Drawing.Size(87, 13);
			this.label_freqBandText.TabIndex = 0;
			this.label_freqBandText.Text = "Frequency band:";
			// 
			// label_channelWidthText
			// 
			this.label_channelWidthText.AutoSize = true;
			this.label_channelWidthText.Location = new System.Drawing.Point(12, 30);
			this.label_channelWidthText.Name = "label_channelWidthText";
			this.label_channelWidthText.Size = new System.Drawing.Size(77, 13);
			this.label_channelWidthText.TabIndex = 0;
			this.label_channelWidthText.Text = "Channel width:";
			// 
			// label_model
			// 
			this.label_model.Location = new System.Drawing.Point(140, 9);
			this.label_model.Name = "label_model";
			this.label_model.Size = new System.Drawing.Size(100, 13);
			this.label_model.TabIndex = 1;
			this.label_model.Text = "RC1234XXX";
			this.label_model.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_model.Visible = false;
			// 
			// label_freqBand
			// 
			this.label_freqBand.AutoSize = true;
			this.label_freqBand.Location = new System.Drawing.Point(115, 72);
			this.label_freqBand.Name = "label_freqBand";
			this.label_freqBand.Size = new System.Drawing.Size(107, 13);
			this.label_freqBand.TabIndex = 0;
			this.label_freqBand.Text = "444.44 - 555.55 MHz";
			// 
			// label_selChannelNumber
			// 
			this.label_selChannelNumber.AutoSize = true;
			this.label_selChannelNumber.Location = new System.Drawing.Point(115, 9);
			this.label_selChannelNumber.Name = "label_selChannelNumber";
			this.label_selChannelNumber.Size = new System.Drawing.Size(19, 13);
			this.label_selChannelNumber.TabIndex = 0;
			this.label_selChannelNumber.Text = "68";
			// 
			// label_selChannelFreq
			// 
			this.label_selChannelFreq.AutoSize = true;
			this.label_selChannelFreq.Location = new System.Drawing.Point(115, 51);
			this.label_selChannelFreq.Name = "label_selChannelFreq";
			this.label_selChannelFreq.Size = new System.Drawing.Size(65, 13);
			this.label_selChannelFreq.TabIndex = 0;
			this.label_selChannelFreq.Text = "444.44 MHz";
			// 
			// label_channelWidth
			// 
			this.label_channelWidth.AutoSize = true;
			this.label_channelWidth.Location = new System.Drawing.Point(115, 30);
			this.label_channelWidth.Name = "label_channelWidth";
			this.label_channelWidth.Size = new System.Drawing.Size(50, 13);
			this.label_channelWidth.TabIndex = 0;
			this.label_channelWidth.Text = "25.5 kHz";
			// 
			// label_valCurrent
			// 
			this.label_valCurrent.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label_valCurrent.AutoSize = true;
			this.label_valCurrent.Location = new System.Drawing.Point(115, 102);
			this.label_valCurrent.Name = "label_valCurrent";
			this.label_valCurrent.Size = new System.Drawing.Size(61, 13);
			this.label_valCurrent.TabIndex = 0;
			this.label_valCurrent.Text = "-144.4 dBm";
			// 
			// label_valAverage
			// 
			this.label_valAverage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label_valAverage.AutoSize = true;
			this.label_valAverage.Location = new System.Drawing.Point(115, 123);
			this.label_valAverage.Name = "label_valAverage";
			this.label_valAverage.Size = new System.Drawing.Size(61, 13);
			this.label_valAverage.TabIndex = 0;
			this.label_valAverage.Text = "-144.4 dBm";
			// 
			// label_valPeakhold
			// 
			this.label_valPeakhold.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.label_valPeakhold.AutoSize = true;
			this.label_valPeakhold.Location = new System.Drawing.Point(115, 144);
			this.label_valPeakhold.Name = "label_valPeakhold";
			this.label_valPeakhold.Size = new System.Drawing.Size(61, 13);
			this.label_valPeakhold.TabIndex = 0;
			this.label_valPeakhold.Text = "-144.4 dBm";
			// 
			// FormInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(234, 166);
			this.Controls.Add(this.label_model);
			this.Controls.Add(this.label_valPeakhold);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label_valAverage);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label_valCurrent);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label_channelWidth);
			this.Controls.Add(this.label_channelWidthText);
			this.Controls.Add(this.label_freqBand);
			this.Controls.Add(this.label_freqBandText);
			this.Controls.Add(this.label_selChannelFreq);
			this.Controls.Add(this.label_selChannelNumber);
			this.Controls.Add(this.label_selChannelFreqText);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormInfo";
			this.Opacity = 0.9;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInfo_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public bool UpdateAsynchronously {
			set {
				updateAsynchronously = value;
			}
			get {
				return updateAsynchronously;
			}
		}

		public bool ShowOnTop {
			set {
				// ShowOnTop can only turn TopMost on. Setting false changes the stored flag but
				// leaves TopMost as it is.
				if (value == true && TopMost == false) {
					TopMost = true;
				}
				
				showOnTop = value;
			}
			get {
				return showOnTop;
			}
		}

		/// <summary>
		/// Every setter below writes its label immediately only when UpdateAsynchronously is
		/// false. Otherwise the value waits for UpdateUI.
		/// </summary>
		public float ChannelWidth {
			set {
				channelWidth = value;
				// SetFreqLayout runs on every set, even in asynchronous mode, so the rows'
				// visibility and the window height follow the new value at once.
				SetFreqLayout();

				if (!UpdateAsynchronously) {
					UpdateLabelsWithFrequencies();
				}
			}
			get {
				return channelWidth;
			}
		}
		
		public float FirstChannelsFrequency {
			set {
				firstChannelsFrequency = value;
				SetFreqLayout();

				if (!UpdateAsynchronously) {
					UpdateLabelsWithFrequencies();
				}
			}
			get {
				return firstChannelsFrequency;
			}
		}

		public float CurrentValue {
			set {
				currentValue = value;

				if (!UpdateAsynchronously) {
					this.label_valCurrent.Text = Convert.ToString(value) + " dBm";
				}
			}
			get {
				return currentValue;
			}
		}

		public float AverageValue {
			set {
				averageValue = value;

				if (!UpdateAsynchronously) {
					this.label_valAverage.Text = Convert.ToString(value) + " dBm";
				}
			}
			get {
				return averageValue;
			}
		}

		public float PeakholdValue {
			set {
				peakholdValue = value;

				if (!UpdateAsynchronously) {
					this.label_valPeakhold.Text = Convert.ToString(value) + " dBm";
				}
			}
			get {
				return peakholdValue;
			}
		}

		public int SelectedChannelNumber {
			set {
				selectedChannelNumber = value;

				if (!UpdateAsynchronously) {
					this.UpdateLabelsWithFrequencies();
				}
			}
			get {
				return selectedChannelNumber;
			}
		}

		public int NumberOfChannels {
			set {
				numberOfChannels = value;
				// This setter refreshes the frequency labels on every set, whatever
				// UpdateAsynchronously holds.
				UpdateLabelsWithFrequencies();
			}
			get {
				return numberOfChannels;
			}
		}

		public string DeviceModel {
			set {
				deviceModel = value;

				if (!UpdateAsynchronously) {
					this.Text = value;
				}
			}
			get {
				return deviceModel;
			}
		}

		private void UpdateLabelsWithFrequencies() {
			float selFreq, startFreq, stopFreq;

			// Channel numbers here start at 1, and the width is divided by 1000 to turn kHz into
			// MHz. With the initial values (width 10, first 100, channel 10, 69 channels), selFreq
			// is 9*10/1000+100 = 100.09. The band runs from half a channel below the first centre
			// to half a channel above the last one, 99.995 to 100.685, before rounding.
			selFreq  = (float)((selectedChannelNumber - 1) * channelWidth / 1000.0 + firstChannelsFrequency);
			startFreq = (float)(firstChannelsFrequency - channelWidth * 0.5 / 1000.0);
			stopFreq = (float)((numberOfChannels - 0.5) * channelWidth / 1000.0 + firstChannelsFrequency);

			// Band edges are rounded to 2 decimals, but the selected frequency keeps 4, so narrow
			// channel steps still show.
			startFreq = (float)Math.Round(startFreq, 2);
			stopFreq  = (float)Math.Round(stopFreq,  2);
			selFreq   = (float)Math.Round(selFreq,   4);

			this.label_channelWidth.Text		= Convert.ToString(channelWidth) + " kHz";
			this.label_selChannelNumber.Text	= Convert.ToString(selectedChannelNumber);
			this.label_selChannelFreq.Text		= Convert.ToString(selFreq) + " MHz";

			this.label_freqBand.Text			= Convert.ToString(startFreq) + " - " + Convert.ToString(stopFreq) + " MHz";
		}

		private void FormInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
			// Cancelling a user's or the program's close and hiding instead keeps the form and its
			// controls alive for reuse; an application exit or a shutdown closes it.
			if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
				return;
			e.Cancel = true;
			this.Hide();
		}

		private void AsynchUpdateUI() {
		}

		/// <summary>
		/// This method writes control properties, so it has to run on the thread that owns the
		/// form. UpdateUIDelegate has the matching void() signature for use with Invoke.
		/// </summary>
		public void UpdateUI() {
			label_valCurrent.Text = Convert.ToString(currentValue) + " dBm";
			label_valAverage.Text = Convert.ToString(averageValue) + " dBm";
			label_valPeakhold.Text = Convert.ToString(peakholdValue) + " dBm";
			this.Text					= deviceModel;
			UpdateLabelsWithFrequencies();
		}

		/// <summary>
		/// A negative first frequency or channel width means there is no frequency data. The three
		/// frequency rows are hidden, and the height drops from 192 to 129 so the level rows,
		/// anchored to the bottom, move up.
		/// </summary>
		public void SetFreqLayout() {
			if (firstChannelsFrequency < 0 || channelWidth < 0) {
				label_freqBand.Visible			= false;
				label_freqBandText.Visible		= false;
				label_selChannelFreq.Visible	= false;
				label_selChannelFreqText.Visible = false;
				label_channelWidth.Visible		= false;
				label_channelWidthText.Visible	= false;

				this.Height						= 129;
			} else {
				label_freqBand.Visible			= true;
				label_freqBandText.Visible		= true;
				label_selChannelFreq.Visible	= true;
				label_selChannelFreqText.Visible = true;
				label_channelWidth.Visible		= true;
				label_channelWidthText.Visible	= true;
				
				this.Height = 192;
			}
			
			// Update repaints invalidated areas right away instead of waiting for the next
			// message-loop pass.
			this.Update();
		}
	}
}
