namespace Sollemex.FxEffectsNA
{
    partial class FxEffectEditor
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FxEffectEditor));
            this.tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtResume = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtReset = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtAutoName = new System.Windows.Forms.ToolStripButton();
            this.panelHead = new System.Windows.Forms.Panel();
            this.btPosMax = new System.Windows.Forms.Button();
            this.btVolMax = new System.Windows.Forms.Button();
            this.btPosMin = new System.Windows.Forms.Button();
            this.btVolMin = new System.Windows.Forms.Button();
            this.btPosMidway = new System.Windows.Forms.Button();
            this.btVolMidway = new System.Windows.Forms.Button();
            this.lbVolume = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.trackBarVolume = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.lbTrackbarPos = new System.Windows.Forms.Label();
            this.lbPauseState = new System.Windows.Forms.Label();
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.tbFilename = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.trackBarPos = new System.Windows.Forms.TrackBar();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lbPosition = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbParmRange3 = new System.Windows.Forms.Label();
            this.lbParmRange2 = new System.Windows.Forms.Label();
            this.lbParmRange1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbParmName1 = new System.Windows.Forms.Label();
            this.lbParmName2 = new System.Windows.Forms.Label();
            this.lbParmName3 = new System.Windows.Forms.Label();
            this.numericUpDnParm1 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDnParm2 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDnParm3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDnParm4 = new System.Windows.Forms.NumericUpDown();
            this.lbParmName4 = new System.Windows.Forms.Label();
            this.lbParmRange4 = new System.Windows.Forms.Label();
            this.lbLatencyRange = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.numericUpDnLatency = new System.Windows.Forms.NumericUpDown();
            this.lbParmName5 = new System.Windows.Forms.Label();
            this.lbParmName6 = new System.Windows.Forms.Label();
            this.lbParmName7 = new System.Windows.Forms.Label();
            this.lbParmName8 = new System.Windows.Forms.Label();
            this.numericUpDnParm5 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDnParm6 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDnParm7 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDnParm8 = new System.Windows.Forms.NumericUpDown();
            this.lbParmRange5 = new System.Windows.Forms.Label();
            this.lbParmRange6 = new System.Windows.Forms.Label();
            this.lbParmRange7 = new System.Windows.Forms.Label();
            this.lbParmRange8 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.tbEffectName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxEffectType = new System.Windows.Forms.ComboBox();
            this.tbId = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.timerAppPulse = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelOuter.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelHead.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPos)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnLatency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm8)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOuter
            // 
            this.tableLayoutPanelOuter.AutoSize = true;
            this.tableLayoutPanelOuter.ColumnCount = 1;
            this.tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOuter.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanelOuter.Controls.Add(this.panelHead, 0, 2);
            this.tableLayoutPanelOuter.Controls.Add(this.tableLayoutPanel1, 0, 5);
            this.tableLayoutPanelOuter.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanelOuter.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanelOuter.Controls.Add(this.panel3, 0, 4);
            this.tableLayoutPanelOuter.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanelOuter.Name = "tableLayoutPanelOuter";
            this.tableLayoutPanelOuter.RowCount = 6;
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.Size = new System.Drawing.Size(499, 628);
            this.tableLayoutPanelOuter.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtPlay,
            this.toolStripBtStop,
            this.toolStripBtPause,
            this.toolStripBtResume,
            this.toolStripSeparator1,
            this.toolStripBtFileOpen,
            this.toolStripBtReset,
            this.toolStripBtAutoName});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(179, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripBtPlay
            // 
            this.toolStripBtPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtPlay.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtPlay.Image")));
            this.toolStripBtPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtPlay.Name = "toolStripBtPlay";
            this.toolStripBtPlay.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtPlay.Text = "Play";
            this.toolStripBtPlay.Click += new System.EventHandler(this.toolStripBtPlay_Click);
            // 
            // toolStripBtStop
            // 
            this.toolStripBtStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtStop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtStop.Image")));
            this.toolStripBtStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtStop.Name = "toolStripBtStop";
            this.toolStripBtStop.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtStop.Text = "Stop";
            this.toolStripBtStop.Click += new System.EventHandler(this.toolStripBtStop_Click);
            // 
            // toolStripBtPause
            // 
            this.toolStripBtPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtPause.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtPause.Image")));
            this.toolStripBtPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtPause.Name = "toolStripBtPause";
            this.toolStripBtPause.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtPause.Text = "Pause";
            this.toolStripBtPause.Click += new System.EventHandler(this.toolStripBtPause_Click);
            // 
            // toolStripBtResume
            // 
            this.toolStripBtResume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtResume.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtResume.Image")));
            this.toolStripBtResume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtResume.Name = "toolStripBtResume";
            this.toolStripBtResume.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtResume.Text = "Resume";
            this.toolStripBtResume.Click += new System.EventHandler(this.toolStripBtResume_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtFileOpen
            // 
            this.toolStripBtFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtFileOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtFileOpen.Image")));
            this.toolStripBtFileOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtFileOpen.Name = "toolStripBtFileOpen";
            this.toolStripBtFileOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtFileOpen.Text = "Pick Test Audio File";
            this.toolStripBtFileOpen.Click += new System.EventHandler(this.toolStripBtFileOpen_Click);
            // 
            // toolStripBtReset
            // 
            this.toolStripBtReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtReset.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtReset.Image")));
            this.toolStripBtReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtReset.Name = "toolStripBtReset";
            this.toolStripBtReset.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtReset.Text = "Reset to Defaults";
            this.toolStripBtReset.Click += new System.EventHandler(this.toolStripBtReset_Click);
            // 
            // toolStripBtAutoName
            // 
            this.toolStripBtAutoName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtAutoName.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtAutoName.Image")));
            this.toolStripBtAutoName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtAutoName.Name = "toolStripBtAutoName";
            this.toolStripBtAutoName.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtAutoName.Text = "Auto-Name";
            this.toolStripBtAutoName.Click += new System.EventHandler(this.toolStripBtAutoName_Click);
            // 
            // panelHead
            // 
            this.panelHead.Controls.Add(this.btPosMax);
            this.panelHead.Controls.Add(this.btVolMax);
            this.panelHead.Controls.Add(this.btPosMin);
            this.panelHead.Controls.Add(this.btVolMin);
            this.panelHead.Controls.Add(this.btPosMidway);
            this.panelHead.Controls.Add(this.btVolMidway);
            this.panelHead.Controls.Add(this.lbVolume);
            this.panelHead.Controls.Add(this.label9);
            this.panelHead.Controls.Add(this.trackBarVolume);
            this.panelHead.Controls.Add(this.label5);
            this.panelHead.Controls.Add(this.lbTrackbarPos);
            this.panelHead.Controls.Add(this.lbPauseState);
            this.panelHead.Controls.Add(this.cbEnabled);
            this.panelHead.Controls.Add(this.tbFilename);
            this.panelHead.Controls.Add(this.label3);
            this.panelHead.Controls.Add(this.trackBarPos);
            this.panelHead.Controls.Add(this.progressBar1);
            this.panelHead.Controls.Add(this.lbPosition);
            this.panelHead.Location = new System.Drawing.Point(3, 63);
            this.panelHead.Name = "panelHead";
            this.panelHead.Size = new System.Drawing.Size(493, 150);
            this.panelHead.TabIndex = 1;
            // 
            // btPosMax
            // 
            this.btPosMax.Image = global::Sollemex.FxEffectsNA.Properties.Resources.MoveToEndR16;
            this.btPosMax.Location = new System.Drawing.Point(400, 35);
            this.btPosMax.Name = "btPosMax";
            this.btPosMax.Size = new System.Drawing.Size(24, 24);
            this.btPosMax.TabIndex = 26;
            this.btPosMax.UseVisualStyleBackColor = true;
            this.btPosMax.Click += new System.EventHandler(this.btPosMax_Click);
            // 
            // btVolMax
            // 
            this.btVolMax.Image = global::Sollemex.FxEffectsNA.Properties.Resources.MoveToEndR16;
            this.btVolMax.Location = new System.Drawing.Point(400, 70);
            this.btVolMax.Name = "btVolMax";
            this.btVolMax.Size = new System.Drawing.Size(24, 24);
            this.btVolMax.TabIndex = 25;
            this.btVolMax.UseVisualStyleBackColor = true;
            this.btVolMax.Click += new System.EventHandler(this.btVolMax_Click);
            // 
            // btPosMin
            // 
            this.btPosMin.Image = global::Sollemex.FxEffectsNA.Properties.Resources.MoveToEndL16;
            this.btPosMin.Location = new System.Drawing.Point(49, 35);
            this.btPosMin.Name = "btPosMin";
            this.btPosMin.Size = new System.Drawing.Size(24, 24);
            this.btPosMin.TabIndex = 24;
            this.btPosMin.UseVisualStyleBackColor = true;
            this.btPosMin.Click += new System.EventHandler(this.btPosMin_Click);
            // 
            // btVolMin
            // 
            this.btVolMin.Image = global::Sollemex.FxEffectsNA.Properties.Resources.MoveToEndL16;
            this.btVolMin.Location = new System.Drawing.Point(49, 70);
            this.btVolMin.Name = "btVolMin";
            this.btVolMin.Size = new System.Drawing.Size(24, 24);
            this.btVolMin.TabIndex = 23;
            this.btVolMin.UseVisualStyleBackColor = true;
            this.btVolMin.Click += new System.EventHandler(this.btVolMin_Click);
            // 
            // btPosMidway
            // 
            this.btPosMidway.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btPosMidway.Location = new System.Drawing.Point(369, 35);
            this.btPosMidway.Name = "btPosMidway";
            this.btPosMidway.Size = new System.Drawing.Size(24, 24);
            this.btPosMidway.TabIndex = 22;
            this.btPosMidway.UseVisualStyleBackColor = true;
            this.btPosMidway.Click += new System.EventHandler(this.btPosMidway_Click);
            // 
            // btVolMidway
            // 
            this.btVolMidway.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btVolMidway.Location = new System.Drawing.Point(369, 70);
            this.btVolMidway.Name = "btVolMidway";
            this.btVolMidway.Size = new System.Drawing.Size(24, 24);
            this.btVolMidway.TabIndex = 21;
            this.btVolMidway.UseVisualStyleBackColor = true;
            this.btVolMidway.Click += new System.EventHandler(this.btVolMidway_Click);
            // 
            // lbVolume
            // 
            this.lbVolume.AutoSize = true;
            this.lbVolume.Location = new System.Drawing.Point(430, 76);
            this.lbVolume.Name = "lbVolume";
            this.lbVolume.Size = new System.Drawing.Size(24, 13);
            this.lbVolume.TabIndex = 20;
            this.lbVolume.Text = "0%";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 76);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 13);
            this.label9.TabIndex = 19;
            this.label9.Text = "Volume";
            // 
            // trackBarVolume
            // 
            this.trackBarVolume.LargeChange = 10;
            this.trackBarVolume.Location = new System.Drawing.Point(72, 72);
            this.trackBarVolume.Maximum = 100;
            this.trackBarVolume.Name = "trackBarVolume";
            this.trackBarVolume.Size = new System.Drawing.Size(298, 45);
            this.trackBarVolume.TabIndex = 18;
            this.trackBarVolume.TickFrequency = 10;
            this.trackBarVolume.Scroll += new System.EventHandler(this.trackBarVolume_Scroll);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 17;
            this.label5.Text = "Position";
            // 
            // lbTrackbarPos
            // 
            this.lbTrackbarPos.AutoSize = true;
            this.lbTrackbarPos.Location = new System.Drawing.Point(430, 41);
            this.lbTrackbarPos.Name = "lbTrackbarPos";
            this.lbTrackbarPos.Size = new System.Drawing.Size(23, 13);
            this.lbTrackbarPos.TabIndex = 12;
            this.lbTrackbarPos.Text = ":00";
            // 
            // lbPauseState
            // 
            this.lbPauseState.Image = ((System.Drawing.Image)(resources.GetObject("lbPauseState.Image")));
            this.lbPauseState.Location = new System.Drawing.Point(52, 10);
            this.lbPauseState.Name = "lbPauseState";
            this.lbPauseState.Size = new System.Drawing.Size(18, 18);
            this.lbPauseState.TabIndex = 11;
            // 
            // cbEnabled
            // 
            this.cbEnabled.AutoSize = true;
            this.cbEnabled.Location = new System.Drawing.Point(370, 119);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new System.Drawing.Size(64, 17);
            this.cbEnabled.TabIndex = 8;
            this.cbEnabled.Text = "Enabled";
            this.cbEnabled.UseVisualStyleBackColor = true;
            this.cbEnabled.CheckedChanged += new System.EventHandler(this.cbEnabled_CheckedChanged);
            // 
            // tbFilename
            // 
            this.tbFilename.Location = new System.Drawing.Point(81, 117);
            this.tbFilename.Name = "tbFilename";
            this.tbFilename.ReadOnly = true;
            this.tbFilename.Size = new System.Drawing.Size(280, 21);
            this.tbFilename.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Test Audio";
            // 
            // trackBarPos
            // 
            this.trackBarPos.LargeChange = 10;
            this.trackBarPos.Location = new System.Drawing.Point(72, 37);
            this.trackBarPos.Maximum = 100;
            this.trackBarPos.Name = "trackBarPos";
            this.trackBarPos.Size = new System.Drawing.Size(296, 45);
            this.trackBarPos.TabIndex = 10;
            this.trackBarPos.TickFrequency = 10;
            this.trackBarPos.Scroll += new System.EventHandler(this.trackBarPos_Scroll);
            this.trackBarPos.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarPos_KeyUp);
            this.trackBarPos.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarPos_MouseUp);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(81, 8);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(280, 23);
            this.progressBar1.TabIndex = 9;
            // 
            // lbPosition
            // 
            this.lbPosition.AutoSize = true;
            this.lbPosition.Location = new System.Drawing.Point(370, 13);
            this.lbPosition.Name = "lbPosition";
            this.lbPosition.Size = new System.Drawing.Size(23, 13);
            this.lbPosition.TabIndex = 6;
            this.lbPosition.Text = ":00";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 240F));
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange3, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange2, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange1, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.label8, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label7, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName1, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm1, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm2, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm3, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm4, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName4, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange4, 4, 6);
            this.tableLayoutPanel1.Controls.Add(this.lbLatencyRange, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnLatency, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName5, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName6, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName7, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lbParmName8, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm5, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm6, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm7, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDnParm8, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange5, 4, 7);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange6, 4, 8);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange7, 4, 9);
            this.tableLayoutPanel1.Controls.Add(this.lbParmRange8, 4, 10);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 325);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(486, 293);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // lbParmRange3
            // 
            this.lbParmRange3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange3.AutoSize = true;
            this.lbParmRange3.Location = new System.Drawing.Point(249, 121);
            this.lbParmRange3.Name = "lbParmRange3";
            this.lbParmRange3.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange3.TabIndex = 11;
            this.lbParmRange3.Text = "label11";
            // 
            // lbParmRange2
            // 
            this.lbParmRange2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange2.AutoSize = true;
            this.lbParmRange2.Location = new System.Drawing.Point(249, 91);
            this.lbParmRange2.Name = "lbParmRange2";
            this.lbParmRange2.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange2.TabIndex = 10;
            this.lbParmRange2.Text = "label10";
            // 
            // lbParmRange1
            // 
            this.lbParmRange1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange1.AutoSize = true;
            this.lbParmRange1.Location = new System.Drawing.Point(249, 61);
            this.lbParmRange1.Name = "lbParmRange1";
            this.lbParmRange1.Size = new System.Drawing.Size(35, 13);
            this.lbParmRange1.TabIndex = 9;
            this.lbParmRange1.Text = "label9";
            // 
            // label8
            // 
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(249, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(38, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Range";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(113, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(33, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Value";
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(40, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(57, 13);
            this.label6.TabIndex = 6;
            this.label6.Text = "Parameter";
            // 
            // lbParmName1
            // 
            this.lbParmName1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName1.AutoSize = true;
            this.lbParmName1.Location = new System.Drawing.Point(62, 61);
            this.lbParmName1.Name = "lbParmName1";
            this.lbParmName1.Size = new System.Drawing.Size(35, 13);
            this.lbParmName1.TabIndex = 0;
            this.lbParmName1.Text = "label3";
            // 
            // lbParmName2
            // 
            this.lbParmName2.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName2.AutoSize = true;
            this.lbParmName2.Location = new System.Drawing.Point(62, 91);
            this.lbParmName2.Name = "lbParmName2";
            this.lbParmName2.Size = new System.Drawing.Size(35, 13);
            this.lbParmName2.TabIndex = 1;
            this.lbParmName2.Text = "label4";
            // 
            // lbParmName3
            // 
            this.lbParmName3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName3.AutoSize = true;
            this.lbParmName3.Location = new System.Drawing.Point(62, 121);
            this.lbParmName3.Name = "lbParmName3";
            this.lbParmName3.Size = new System.Drawing.Size(35, 13);
            this.lbParmName3.TabIndex = 2;
            this.lbParmName3.Text = "label5";
            // 
            // numericUpDnParm1
            // 
            this.numericUpDnParm1.Location = new System.Drawing.Point(113, 56);
            this.numericUpDnParm1.Name = "numericUpDnParm1";
            this.numericUpDnParm1.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm1.TabIndex = 3;
            this.numericUpDnParm1.ValueChanged += new System.EventHandler(this.numericUpDnParm1_ValueChanged);
            // 
            // numericUpDnParm2
            // 
            this.numericUpDnParm2.Location = new System.Drawing.Point(113, 86);
            this.numericUpDnParm2.Name = "numericUpDnParm2";
            this.numericUpDnParm2.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm2.TabIndex = 4;
            this.numericUpDnParm2.ValueChanged += new System.EventHandler(this.numericUpDnParm2_ValueChanged);
            // 
            // numericUpDnParm3
            // 
            this.numericUpDnParm3.Location = new System.Drawing.Point(113, 116);
            this.numericUpDnParm3.Name = "numericUpDnParm3";
            this.numericUpDnParm3.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm3.TabIndex = 5;
            this.numericUpDnParm3.ValueChanged += new System.EventHandler(this.numericUpDnParm3_ValueChanged);
            // 
            // numericUpDnParm4
            // 
            this.numericUpDnParm4.Location = new System.Drawing.Point(113, 146);
            this.numericUpDnParm4.Name = "numericUpDnParm4";
            this.numericUpDnParm4.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm4.TabIndex = 13;
            this.numericUpDnParm4.ValueChanged += new System.EventHandler(this.numericUpDnParm4_ValueChanged);
            // 
            // lbParmName4
            // 
            this.lbParmName4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName4.AutoSize = true;
            this.lbParmName4.Location = new System.Drawing.Point(56, 151);
            this.lbParmName4.Name = "lbParmName4";
            this.lbParmName4.Size = new System.Drawing.Size(41, 13);
            this.lbParmName4.TabIndex = 12;
            this.lbParmName4.Text = "label12";
            // 
            // lbParmRange4
            // 
            this.lbParmRange4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange4.AutoSize = true;
            this.lbParmRange4.Location = new System.Drawing.Point(249, 151);
            this.lbParmRange4.Name = "lbParmRange4";
            this.lbParmRange4.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange4.TabIndex = 14;
            this.lbParmRange4.Text = "label13";
            // 
            // lbLatencyRange
            // 
            this.lbLatencyRange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbLatencyRange.AutoSize = true;
            this.lbLatencyRange.Location = new System.Drawing.Point(249, 31);
            this.lbLatencyRange.Name = "lbLatencyRange";
            this.lbLatencyRange.Size = new System.Drawing.Size(41, 13);
            this.lbLatencyRange.TabIndex = 15;
            this.lbLatencyRange.Text = "label12";
            // 
            // label13
            // 
            this.label13.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(52, 31);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(45, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "Latency";
            // 
            // numericUpDnLatency
            // 
            this.numericUpDnLatency.Location = new System.Drawing.Point(113, 26);
            this.numericUpDnLatency.Name = "numericUpDnLatency";
            this.numericUpDnLatency.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnLatency.TabIndex = 17;
            this.numericUpDnLatency.ValueChanged += new System.EventHandler(this.numericUpDnLatency_ValueChanged);
            // 
            // lbParmName5
            // 
            this.lbParmName5.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName5.AutoSize = true;
            this.lbParmName5.Location = new System.Drawing.Point(56, 181);
            this.lbParmName5.Name = "lbParmName5";
            this.lbParmName5.Size = new System.Drawing.Size(41, 13);
            this.lbParmName5.TabIndex = 18;
            this.lbParmName5.Text = "label12";
            // 
            // lbParmName6
            // 
            this.lbParmName6.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName6.AutoSize = true;
            this.lbParmName6.Location = new System.Drawing.Point(56, 211);
            this.lbParmName6.Name = "lbParmName6";
            this.lbParmName6.Size = new System.Drawing.Size(41, 13);
            this.lbParmName6.TabIndex = 19;
            this.lbParmName6.Text = "label14";
            // 
            // lbParmName7
            // 
            this.lbParmName7.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName7.AutoSize = true;
            this.lbParmName7.Location = new System.Drawing.Point(56, 241);
            this.lbParmName7.Name = "lbParmName7";
            this.lbParmName7.Size = new System.Drawing.Size(41, 13);
            this.lbParmName7.TabIndex = 20;
            this.lbParmName7.Text = "label15";
            // 
            // lbParmName8
            // 
            this.lbParmName8.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lbParmName8.AutoSize = true;
            this.lbParmName8.Location = new System.Drawing.Point(56, 271);
            this.lbParmName8.Name = "lbParmName8";
            this.lbParmName8.Size = new System.Drawing.Size(41, 13);
            this.lbParmName8.TabIndex = 21;
            this.lbParmName8.Text = "label16";
            // 
            // numericUpDnParm5
            // 
            this.numericUpDnParm5.Location = new System.Drawing.Point(113, 176);
            this.numericUpDnParm5.Name = "numericUpDnParm5";
            this.numericUpDnParm5.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm5.TabIndex = 22;
            this.numericUpDnParm5.ValueChanged += new System.EventHandler(this.numericUpDnParm5_ValueChanged);
            // 
            // numericUpDnParm6
            // 
            this.numericUpDnParm6.Location = new System.Drawing.Point(113, 206);
            this.numericUpDnParm6.Name = "numericUpDnParm6";
            this.numericUpDnParm6.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm6.TabIndex = 23;
            this.numericUpDnParm6.ValueChanged += new System.EventHandler(this.numericUpDnParm6_ValueChanged);
            // 
            // numericUpDnParm7
            // 
            this.numericUpDnParm7.Location = new System.Drawing.Point(113, 236);
            this.numericUpDnParm7.Name = "numericUpDnParm7";
            this.numericUpDnParm7.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm7.TabIndex = 24;
            this.numericUpDnParm7.ValueChanged += new System.EventHandler(this.numericUpDnParm7_ValueChanged);
            // 
            // numericUpDnParm8
            // 
            this.numericUpDnParm8.Location = new System.Drawing.Point(113, 266);
            this.numericUpDnParm8.Name = "numericUpDnParm8";
            this.numericUpDnParm8.Size = new System.Drawing.Size(120, 21);
            this.numericUpDnParm8.TabIndex = 25;
            this.numericUpDnParm8.ValueChanged += new System.EventHandler(this.numericUpDnParm8_ValueChanged);
            // 
            // lbParmRange5
            // 
            this.lbParmRange5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange5.AutoSize = true;
            this.lbParmRange5.Location = new System.Drawing.Point(249, 181);
            this.lbParmRange5.Name = "lbParmRange5";
            this.lbParmRange5.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange5.TabIndex = 26;
            this.lbParmRange5.Text = "label17";
            // 
            // lbParmRange6
            // 
            this.lbParmRange6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange6.AutoSize = true;
            this.lbParmRange6.Location = new System.Drawing.Point(249, 211);
            this.lbParmRange6.Name = "lbParmRange6";
            this.lbParmRange6.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange6.TabIndex = 27;
            this.lbParmRange6.Text = "label18";
            // 
            // lbParmRange7
            // 
            this.lbParmRange7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange7.AutoSize = true;
            this.lbParmRange7.Location = new System.Drawing.Point(249, 241);
            this.lbParmRange7.Name = "lbParmRange7";
            this.lbParmRange7.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange7.TabIndex = 28;
            this.lbParmRange7.Text = "label19";
            // 
            // lbParmRange8
            // 
            this.lbParmRange8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbParmRange8.AutoSize = true;
            this.lbParmRange8.Location = new System.Drawing.Point(249, 271);
            this.lbParmRange8.Name = "lbParmRange8";
            this.lbParmRange8.Size = new System.Drawing.Size(41, 13);
            this.lbParmRange8.TabIndex = 29;
            this.lbParmRange8.Text = "label20";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label10);
            this.panel1.Location = new System.Drawing.Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(493, 29);
            this.panel1.TabIndex = 3;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Image = ((System.Drawing.Image)(resources.GetObject("label10.Image")));
            this.label10.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.Location = new System.Drawing.Point(4, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 23);
            this.label10.TabIndex = 0;
            this.label10.Text = "Test Controls";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label11);
            this.panel2.Location = new System.Drawing.Point(3, 219);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(493, 29);
            this.panel2.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Image = global::Sollemex.FxEffectsNA.Properties.Resources.SineWave16;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Location = new System.Drawing.Point(4, 4);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(140, 23);
            this.label11.TabIndex = 1;
            this.label11.Text = "DSP Effect Settings";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.tbEffectName);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.comboBoxEffectType);
            this.panel3.Controls.Add(this.tbId);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Location = new System.Drawing.Point(3, 254);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(493, 65);
            this.panel3.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Effect Name";
            // 
            // tbEffectName
            // 
            this.tbEffectName.Location = new System.Drawing.Point(81, 6);
            this.tbEffectName.Name = "tbEffectName";
            this.tbEffectName.Size = new System.Drawing.Size(280, 21);
            this.tbEffectName.TabIndex = 3;
            this.tbEffectName.TextChanged += new System.EventHandler(this.tbEffectName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Effect Type";
            // 
            // comboBoxEffectType
            // 
            this.comboBoxEffectType.FormattingEnabled = true;
            this.comboBoxEffectType.Location = new System.Drawing.Point(81, 35);
            this.comboBoxEffectType.Name = "comboBoxEffectType";
            this.comboBoxEffectType.Size = new System.Drawing.Size(160, 21);
            this.comboBoxEffectType.TabIndex = 1;
            this.comboBoxEffectType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEffectType_SelectedIndexChanged);
            // 
            // tbId
            // 
            this.tbId.Location = new System.Drawing.Point(277, 35);
            this.tbId.Name = "tbId";
            this.tbId.ReadOnly = true;
            this.tbId.Size = new System.Drawing.Size(84, 21);
            this.tbId.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(254, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Id";
            // 
            // timerAppPulse
            // 
            this.timerAppPulse.Interval = 250;
            this.timerAppPulse.Tick += new System.EventHandler(this.timerAppPulse_Tick);
            // 
            // FxEffectEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(502, 676);
            this.Controls.Add(this.tableLayoutPanelOuter);
            this.DescriptionVisible = true;
            this.Name = "FxEffectEditor";
            this.Text = "DSP Effects Editor";
            this.Title = "DSP Effects Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FxEffectEditor_FormClosing);
            this.Controls.SetChildIndex(this.tableLayoutPanelOuter, 0);
            this.tableLayoutPanelOuter.ResumeLayout(false);
            this.tableLayoutPanelOuter.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelHead.ResumeLayout(false);
            this.panelHead.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarPos)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnLatency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDnParm8)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOuter;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripBtPlay;
        private System.Windows.Forms.ToolStripButton toolStripBtStop;
        private System.Windows.Forms.Panel panelHead;
        private System.Windows.Forms.TextBox tbEffectName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxEffectType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbParmRange3;
        private System.Windows.Forms.Label lbParmRange2;
        private System.Windows.Forms.Label lbParmRange1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbParmName1;
        private System.Windows.Forms.Label lbParmName2;
        private System.Windows.Forms.Label lbParmName3;
        private System.Windows.Forms.NumericUpDown numericUpDnParm1;
        private System.Windows.Forms.NumericUpDown numericUpDnParm2;
        private System.Windows.Forms.NumericUpDown numericUpDnParm3;
        private System.Windows.Forms.NumericUpDown numericUpDnParm4;
        private System.Windows.Forms.Label lbParmName4;
        private System.Windows.Forms.Label lbParmRange4;
        private System.Windows.Forms.TextBox tbFilename;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolStripButton toolStripBtPause;
        private System.Windows.Forms.ToolStripButton toolStripBtResume;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripBtFileOpen;
        private System.Windows.Forms.Label lbPosition;
        private System.Windows.Forms.Timer timerAppPulse;
        private System.Windows.Forms.CheckBox cbEnabled;
        private System.Windows.Forms.ToolStripButton toolStripBtReset;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.TrackBar trackBarPos;
        private System.Windows.Forms.Label lbPauseState;
        private System.Windows.Forms.Label lbTrackbarPos;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbId;
        private System.Windows.Forms.ToolStripButton toolStripBtAutoName;
        private System.Windows.Forms.Label lbVolume;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TrackBar trackBarVolume;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btVolMidway;
        private System.Windows.Forms.Button btVolMin;
        private System.Windows.Forms.Button btPosMidway;
        private System.Windows.Forms.Button btVolMax;
        private System.Windows.Forms.Button btPosMin;
        private System.Windows.Forms.Button btPosMax;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lbLatencyRange;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown numericUpDnLatency;
        private System.Windows.Forms.Label lbParmName5;
        private System.Windows.Forms.Label lbParmName6;
        private System.Windows.Forms.Label lbParmName7;
        private System.Windows.Forms.Label lbParmName8;
        private System.Windows.Forms.NumericUpDown numericUpDnParm5;
        private System.Windows.Forms.NumericUpDown numericUpDnParm6;
        private System.Windows.Forms.NumericUpDown numericUpDnParm7;
        private System.Windows.Forms.NumericUpDown numericUpDnParm8;
        private System.Windows.Forms.Label lbParmRange5;
        private System.Windows.Forms.Label lbParmRange6;
        private System.Windows.Forms.Label lbParmRange7;
        private System.Windows.Forms.Label lbParmRange8;
    }
}
