namespace Sollemex.DXSound
{
	partial class WaveFormatEditor
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmBoxChannels = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmBoxBitDepth = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmBoxSampleRate = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.cmBoxSampleRate);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cmBoxBitDepth);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cmBoxChannels);
			this.panel1.Location = new System.Drawing.Point(8, 30);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(285, 106);
			this.panel1.TabIndex = 1;
			// 
			// cmBoxChannels
			// 
			this.cmBoxChannels.FormattingEnabled = true;
			this.cmBoxChannels.Location = new System.Drawing.Point(8, 8);
			this.cmBoxChannels.Name = "cmBoxChannels";
			this.cmBoxChannels.Size = new System.Drawing.Size(146, 21);
			this.cmBoxChannels.TabIndex = 0;
			this.cmBoxChannels.SelectedIndexChanged += new System.EventHandler(this.cmBoxChannels_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(162, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Channels";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(162, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Bit Depth";
			// 
			// cmBoxBitDepth
			// 
			this.cmBoxBitDepth.FormattingEnabled = true;
			this.cmBoxBitDepth.Location = new System.Drawing.Point(8, 40);
			this.cmBoxBitDepth.Name = "cmBoxBitDepth";
			this.cmBoxBitDepth.Size = new System.Drawing.Size(146, 21);
			this.cmBoxBitDepth.TabIndex = 2;
			this.cmBoxBitDepth.SelectedIndexChanged += new System.EventHandler(this.cmBoxBitDepth_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(162, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Sample Rate Quality";
			// 
			// cmBoxSampleRate
			// 
			this.cmBoxSampleRate.FormattingEnabled = true;
			this.cmBoxSampleRate.Location = new System.Drawing.Point(8, 72);
			this.cmBoxSampleRate.Name = "cmBoxSampleRate";
			this.cmBoxSampleRate.Size = new System.Drawing.Size(146, 21);
			this.cmBoxSampleRate.TabIndex = 4;
			this.cmBoxSampleRate.SelectedIndexChanged += new System.EventHandler(this.cmBoxSampleRate_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Image = global::Sollemex.DXSound.Properties.Resources.Waveform5_16;
			this.label4.Location = new System.Drawing.Point(248, 11);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(18, 18);
			this.label4.TabIndex = 6;
			// 
			// WaveFormatEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(305, 179);
			this.Controls.Add(this.panel1);
			this.DescriptionVisible = true;
			this.MaximumSize = new System.Drawing.Size(321, 214);
			this.MinimumSize = new System.Drawing.Size(321, 214);
			this.Name = "WaveFormatEditor";
			this.Text = "Wave Format Editor";
			this.Title = "Wave Format Editor";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmBoxSampleRate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cmBoxBitDepth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cmBoxChannels;
		private System.Windows.Forms.Label label4;
	}
}
