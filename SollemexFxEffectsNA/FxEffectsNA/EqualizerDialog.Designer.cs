namespace Sollemex.FxEffectsNA
{
    partial class EqualizerDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EqualizerDialog));
            this.tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btCenterAll = new System.Windows.Forms.Button();
            this.lbBand8 = new System.Windows.Forms.Label();
            this.lbBand7 = new System.Windows.Forms.Label();
            this.lbBand5 = new System.Windows.Forms.Label();
            this.lbBand4 = new System.Windows.Forms.Label();
            this.lbBand3 = new System.Windows.Forms.Label();
            this.lbBand2 = new System.Windows.Forms.Label();
            this.lbBand1 = new System.Windows.Forms.Label();
            this.trackBarBand6 = new System.Windows.Forms.TrackBar();
            this.trackBarBand5 = new System.Windows.Forms.TrackBar();
            this.trackBarBand4 = new System.Windows.Forms.TrackBar();
            this.trackBarBand3 = new System.Windows.Forms.TrackBar();
            this.trackBarBand2 = new System.Windows.Forms.TrackBar();
            this.trackBarBand1 = new System.Windows.Forms.TrackBar();
            this.trackBarBand7 = new System.Windows.Forms.TrackBar();
            this.trackBarBand8 = new System.Windows.Forms.TrackBar();
            this.lbBand6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbValue7 = new System.Windows.Forms.Label();
            this.lbValue8 = new System.Windows.Forms.Label();
            this.lbValue1 = new System.Windows.Forms.Label();
            this.lbValue2 = new System.Windows.Forms.Label();
            this.lbValue3 = new System.Windows.Forms.Label();
            this.lbValue4 = new System.Windows.Forms.Label();
            this.lbValue5 = new System.Windows.Forms.Label();
            this.lbValue6 = new System.Windows.Forms.Label();
            this.btCenter8 = new System.Windows.Forms.Button();
            this.btCenter7 = new System.Windows.Forms.Button();
            this.btCenter6 = new System.Windows.Forms.Button();
            this.btCenter5 = new System.Windows.Forms.Button();
            this.btCenter4 = new System.Windows.Forms.Button();
            this.btCenter3 = new System.Windows.Forms.Button();
            this.btCenter2 = new System.Windows.Forms.Button();
            this.btCenter1 = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripBtEnable = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtLoadEQ = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtSaveEQ = new System.Windows.Forms.ToolStripButton();
            this.timerAppPulse = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanelOuter.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand8)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelOuter
            // 
            this.tableLayoutPanelOuter.ColumnCount = 1;
            this.tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOuter.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanelOuter.Controls.Add(this.toolStrip1, 0, 0);
            this.tableLayoutPanelOuter.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanelOuter.Name = "tableLayoutPanelOuter";
            this.tableLayoutPanelOuter.RowCount = 2;
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOuter.Size = new System.Drawing.Size(484, 410);
            this.tableLayoutPanelOuter.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 9;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btCenterAll, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbBand8, 8, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbBand7, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbBand5, 5, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbBand4, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbBand3, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbBand2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbBand1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand6, 6, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand5, 5, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand4, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand3, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand7, 7, 2);
            this.tableLayoutPanel1.Controls.Add(this.trackBarBand8, 8, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbBand6, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lbValue7, 7, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue8, 8, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue1, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue2, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue3, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue4, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue5, 5, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbValue6, 6, 3);
            this.tableLayoutPanel1.Controls.Add(this.btCenter8, 8, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter7, 7, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter6, 6, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter5, 5, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter4, 4, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter3, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter2, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.btCenter1, 1, 4);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 28);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(438, 375);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btCenterAll
            // 
            this.btCenterAll.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btCenterAll.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenterAll.Location = new System.Drawing.Point(3, 167);
            this.btCenterAll.Name = "btCenterAll";
            this.btCenterAll.Size = new System.Drawing.Size(24, 24);
            this.btCenterAll.TabIndex = 0;
            this.btCenterAll.UseVisualStyleBackColor = true;
            this.btCenterAll.Click += new System.EventHandler(this.btCenterAll_Click);
            // 
            // lbBand8
            // 
            this.lbBand8.AutoSize = true;
            this.lbBand8.Location = new System.Drawing.Point(390, 13);
            this.lbBand8.Name = "lbBand8";
            this.lbBand8.Size = new System.Drawing.Size(37, 13);
            this.lbBand8.TabIndex = 16;
            this.lbBand8.Text = "22KHz";
            // 
            // lbBand7
            // 
            this.lbBand7.AutoSize = true;
            this.lbBand7.Location = new System.Drawing.Point(339, 13);
            this.lbBand7.Name = "lbBand7";
            this.lbBand7.Size = new System.Drawing.Size(37, 13);
            this.lbBand7.TabIndex = 15;
            this.lbBand7.Text = "19KHz";
            // 
            // lbBand5
            // 
            this.lbBand5.AutoSize = true;
            this.lbBand5.Location = new System.Drawing.Point(237, 13);
            this.lbBand5.Name = "lbBand5";
            this.lbBand5.Size = new System.Drawing.Size(37, 13);
            this.lbBand5.TabIndex = 14;
            this.lbBand5.Text = "13KHz";
            // 
            // lbBand4
            // 
            this.lbBand4.AutoSize = true;
            this.lbBand4.Location = new System.Drawing.Point(186, 13);
            this.lbBand4.Name = "lbBand4";
            this.lbBand4.Size = new System.Drawing.Size(37, 13);
            this.lbBand4.TabIndex = 13;
            this.lbBand4.Text = "11KHz";
            // 
            // lbBand3
            // 
            this.lbBand3.AutoSize = true;
            this.lbBand3.Location = new System.Drawing.Point(135, 13);
            this.lbBand3.Name = "lbBand3";
            this.lbBand3.Size = new System.Drawing.Size(31, 13);
            this.lbBand3.TabIndex = 12;
            this.lbBand3.Text = "8KHz";
            // 
            // lbBand2
            // 
            this.lbBand2.AutoSize = true;
            this.lbBand2.Location = new System.Drawing.Point(84, 13);
            this.lbBand2.Name = "lbBand2";
            this.lbBand2.Size = new System.Drawing.Size(31, 13);
            this.lbBand2.TabIndex = 11;
            this.lbBand2.Text = "5KHz";
            // 
            // lbBand1
            // 
            this.lbBand1.AutoSize = true;
            this.lbBand1.Location = new System.Drawing.Point(33, 13);
            this.lbBand1.Name = "lbBand1";
            this.lbBand1.Size = new System.Drawing.Size(31, 13);
            this.lbBand1.TabIndex = 10;
            this.lbBand1.Text = "2KHz";
            // 
            // trackBarBand6
            // 
            this.trackBarBand6.LargeChange = 10;
            this.trackBarBand6.Location = new System.Drawing.Point(288, 29);
            this.trackBarBand6.Maximum = 200;
            this.trackBarBand6.Name = "trackBarBand6";
            this.trackBarBand6.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand6.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand6.TabIndex = 7;
            this.trackBarBand6.Tag = "6";
            this.trackBarBand6.TickFrequency = 10;
            this.trackBarBand6.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand5
            // 
            this.trackBarBand5.LargeChange = 10;
            this.trackBarBand5.Location = new System.Drawing.Point(237, 29);
            this.trackBarBand5.Maximum = 200;
            this.trackBarBand5.Name = "trackBarBand5";
            this.trackBarBand5.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand5.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand5.TabIndex = 6;
            this.trackBarBand5.Tag = "5";
            this.trackBarBand5.TickFrequency = 10;
            this.trackBarBand5.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand4
            // 
            this.trackBarBand4.LargeChange = 10;
            this.trackBarBand4.Location = new System.Drawing.Point(186, 29);
            this.trackBarBand4.Maximum = 200;
            this.trackBarBand4.Name = "trackBarBand4";
            this.trackBarBand4.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand4.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand4.TabIndex = 5;
            this.trackBarBand4.Tag = "4";
            this.trackBarBand4.TickFrequency = 10;
            this.trackBarBand4.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand3
            // 
            this.trackBarBand3.LargeChange = 10;
            this.trackBarBand3.Location = new System.Drawing.Point(135, 29);
            this.trackBarBand3.Maximum = 200;
            this.trackBarBand3.Name = "trackBarBand3";
            this.trackBarBand3.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand3.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand3.TabIndex = 4;
            this.trackBarBand3.Tag = "3";
            this.trackBarBand3.TickFrequency = 10;
            this.trackBarBand3.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand2
            // 
            this.trackBarBand2.LargeChange = 10;
            this.trackBarBand2.Location = new System.Drawing.Point(84, 29);
            this.trackBarBand2.Maximum = 200;
            this.trackBarBand2.Name = "trackBarBand2";
            this.trackBarBand2.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand2.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand2.TabIndex = 3;
            this.trackBarBand2.Tag = "2";
            this.trackBarBand2.TickFrequency = 10;
            this.trackBarBand2.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand1
            // 
            this.trackBarBand1.LargeChange = 10;
            this.trackBarBand1.Location = new System.Drawing.Point(33, 29);
            this.trackBarBand1.Maximum = 200;
            this.trackBarBand1.Name = "trackBarBand1";
            this.trackBarBand1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand1.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand1.TabIndex = 2;
            this.trackBarBand1.Tag = "1";
            this.trackBarBand1.TickFrequency = 10;
            this.trackBarBand1.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand7
            // 
            this.trackBarBand7.LargeChange = 10;
            this.trackBarBand7.Location = new System.Drawing.Point(339, 29);
            this.trackBarBand7.Maximum = 200;
            this.trackBarBand7.Name = "trackBarBand7";
            this.trackBarBand7.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand7.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand7.TabIndex = 8;
            this.trackBarBand7.Tag = "7";
            this.trackBarBand7.TickFrequency = 10;
            this.trackBarBand7.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // trackBarBand8
            // 
            this.trackBarBand8.LargeChange = 10;
            this.trackBarBand8.Location = new System.Drawing.Point(390, 29);
            this.trackBarBand8.Maximum = 200;
            this.trackBarBand8.Name = "trackBarBand8";
            this.trackBarBand8.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarBand8.Size = new System.Drawing.Size(45, 300);
            this.trackBarBand8.TabIndex = 9;
            this.trackBarBand8.Tag = "8";
            this.trackBarBand8.TickFrequency = 10;
            this.trackBarBand8.Scroll += new System.EventHandler(this.trackBarBand_Scroll);
            // 
            // lbBand6
            // 
            this.lbBand6.AutoSize = true;
            this.lbBand6.Location = new System.Drawing.Point(288, 13);
            this.lbBand6.Name = "lbBand6";
            this.lbBand6.Size = new System.Drawing.Size(37, 13);
            this.lbBand6.TabIndex = 8;
            this.lbBand6.Text = "16KHz";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 3);
            this.label2.Location = new System.Drawing.Point(33, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Frequency Bands";
            // 
            // lbValue7
            // 
            this.lbValue7.AutoSize = true;
            this.lbValue7.Location = new System.Drawing.Point(339, 332);
            this.lbValue7.Name = "lbValue7";
            this.lbValue7.Size = new System.Drawing.Size(13, 13);
            this.lbValue7.TabIndex = 22;
            this.lbValue7.Text = "0";
            // 
            // lbValue8
            // 
            this.lbValue8.AutoSize = true;
            this.lbValue8.Location = new System.Drawing.Point(390, 332);
            this.lbValue8.Name = "lbValue8";
            this.lbValue8.Size = new System.Drawing.Size(13, 13);
            this.lbValue8.TabIndex = 23;
            this.lbValue8.Text = "0";
            // 
            // lbValue1
            // 
            this.lbValue1.AutoSize = true;
            this.lbValue1.Location = new System.Drawing.Point(33, 332);
            this.lbValue1.Name = "lbValue1";
            this.lbValue1.Size = new System.Drawing.Size(13, 13);
            this.lbValue1.TabIndex = 17;
            this.lbValue1.Text = "0";
            // 
            // lbValue2
            // 
            this.lbValue2.AutoSize = true;
            this.lbValue2.Location = new System.Drawing.Point(84, 332);
            this.lbValue2.Name = "lbValue2";
            this.lbValue2.Size = new System.Drawing.Size(13, 13);
            this.lbValue2.TabIndex = 18;
            this.lbValue2.Text = "0";
            // 
            // lbValue3
            // 
            this.lbValue3.AutoSize = true;
            this.lbValue3.Location = new System.Drawing.Point(135, 332);
            this.lbValue3.Name = "lbValue3";
            this.lbValue3.Size = new System.Drawing.Size(13, 13);
            this.lbValue3.TabIndex = 19;
            this.lbValue3.Text = "0";
            // 
            // lbValue4
            // 
            this.lbValue4.AutoSize = true;
            this.lbValue4.Location = new System.Drawing.Point(186, 332);
            this.lbValue4.Name = "lbValue4";
            this.lbValue4.Size = new System.Drawing.Size(13, 13);
            this.lbValue4.TabIndex = 20;
            this.lbValue4.Text = "0";
            // 
            // lbValue5
            // 
            this.lbValue5.AutoSize = true;
            this.lbValue5.Location = new System.Drawing.Point(237, 332);
            this.lbValue5.Name = "lbValue5";
            this.lbValue5.Size = new System.Drawing.Size(13, 13);
            this.lbValue5.TabIndex = 21;
            this.lbValue5.Text = "0";
            // 
            // lbValue6
            // 
            this.lbValue6.AutoSize = true;
            this.lbValue6.Location = new System.Drawing.Point(288, 332);
            this.lbValue6.Name = "lbValue6";
            this.lbValue6.Size = new System.Drawing.Size(13, 13);
            this.lbValue6.TabIndex = 24;
            this.lbValue6.Text = "0";
            // 
            // btCenter8
            // 
            this.btCenter8.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter8.Location = new System.Drawing.Point(390, 348);
            this.btCenter8.Name = "btCenter8";
            this.btCenter8.Size = new System.Drawing.Size(24, 24);
            this.btCenter8.TabIndex = 37;
            this.btCenter8.Tag = "8";
            this.btCenter8.UseVisualStyleBackColor = true;
            this.btCenter8.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter7
            // 
            this.btCenter7.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter7.Location = new System.Drawing.Point(339, 348);
            this.btCenter7.Name = "btCenter7";
            this.btCenter7.Size = new System.Drawing.Size(24, 24);
            this.btCenter7.TabIndex = 36;
            this.btCenter7.Tag = "7";
            this.btCenter7.UseVisualStyleBackColor = true;
            this.btCenter7.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter6
            // 
            this.btCenter6.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter6.Location = new System.Drawing.Point(288, 348);
            this.btCenter6.Name = "btCenter6";
            this.btCenter6.Size = new System.Drawing.Size(24, 24);
            this.btCenter6.TabIndex = 35;
            this.btCenter6.Tag = "6";
            this.btCenter6.UseVisualStyleBackColor = true;
            this.btCenter6.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter5
            // 
            this.btCenter5.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter5.Location = new System.Drawing.Point(237, 348);
            this.btCenter5.Name = "btCenter5";
            this.btCenter5.Size = new System.Drawing.Size(24, 24);
            this.btCenter5.TabIndex = 34;
            this.btCenter5.Tag = "5";
            this.btCenter5.UseVisualStyleBackColor = true;
            this.btCenter5.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter4
            // 
            this.btCenter4.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter4.Location = new System.Drawing.Point(186, 348);
            this.btCenter4.Name = "btCenter4";
            this.btCenter4.Size = new System.Drawing.Size(24, 24);
            this.btCenter4.TabIndex = 33;
            this.btCenter4.Tag = "4";
            this.btCenter4.UseVisualStyleBackColor = true;
            this.btCenter4.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter3
            // 
            this.btCenter3.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter3.Location = new System.Drawing.Point(135, 348);
            this.btCenter3.Name = "btCenter3";
            this.btCenter3.Size = new System.Drawing.Size(24, 24);
            this.btCenter3.TabIndex = 32;
            this.btCenter3.Tag = "3";
            this.btCenter3.UseVisualStyleBackColor = true;
            this.btCenter3.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter2
            // 
            this.btCenter2.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter2.Location = new System.Drawing.Point(84, 348);
            this.btCenter2.Name = "btCenter2";
            this.btCenter2.Size = new System.Drawing.Size(24, 24);
            this.btCenter2.TabIndex = 31;
            this.btCenter2.Tag = "2";
            this.btCenter2.UseVisualStyleBackColor = true;
            this.btCenter2.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // btCenter1
            // 
            this.btCenter1.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CenterCtrl;
            this.btCenter1.Location = new System.Drawing.Point(33, 348);
            this.btCenter1.Name = "btCenter1";
            this.btCenter1.Size = new System.Drawing.Size(24, 24);
            this.btCenter1.TabIndex = 30;
            this.btCenter1.Tag = "1";
            this.btCenter1.UseVisualStyleBackColor = true;
            this.btCenter1.Click += new System.EventHandler(this.btCenter_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripBtEnable,
            this.toolStripBtLoadEQ,
            this.toolStripBtSaveEQ});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(151, 25);
            this.toolStrip1.TabIndex = 40;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.Image")));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(70, 22);
            this.toolStripLabel1.Text = "Equalizer";
            // 
            // toolStripBtEnable
            // 
            this.toolStripBtEnable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtEnable.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CheckmarkBlue;
            this.toolStripBtEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtEnable.Name = "toolStripBtEnable";
            this.toolStripBtEnable.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtEnable.Text = "Enabled";
            this.toolStripBtEnable.Click += new System.EventHandler(this.toolStripBtEnable_Click);
            // 
            // toolStripBtLoadEQ
            // 
            this.toolStripBtLoadEQ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtLoadEQ.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtLoadEQ.Image")));
            this.toolStripBtLoadEQ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtLoadEQ.Name = "toolStripBtLoadEQ";
            this.toolStripBtLoadEQ.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtLoadEQ.Text = "Load EQ Effect";
            this.toolStripBtLoadEQ.Click += new System.EventHandler(this.toolStripBtLoadEQ_Click);
            // 
            // toolStripBtSaveEQ
            // 
            this.toolStripBtSaveEQ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtSaveEQ.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtSaveEQ.Image")));
            this.toolStripBtSaveEQ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtSaveEQ.Name = "toolStripBtSaveEQ";
            this.toolStripBtSaveEQ.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtSaveEQ.Text = "Save EQ Effect";
            this.toolStripBtSaveEQ.Click += new System.EventHandler(this.toolStripBtSaveEQ_Click);
            // 
            // timerAppPulse
            // 
            this.timerAppPulse.Tick += new System.EventHandler(this.timerAppPulse_Tick);
            // 
            // EqualizerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(487, 454);
            this.Controls.Add(this.tableLayoutPanelOuter);
            this.DescriptionVisible = true;
            this.Name = "EqualizerDialog";
            this.Text = "Equalizer Tool";
            this.Title = "Equalizer Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EqualizerDialog_FormClosing);
            this.Controls.SetChildIndex(this.tableLayoutPanelOuter, 0);
            this.tableLayoutPanelOuter.ResumeLayout(false);
            this.tableLayoutPanelOuter.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBand8)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelOuter;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lbBand8;
        private System.Windows.Forms.Label lbBand7;
        private System.Windows.Forms.Label lbBand5;
        private System.Windows.Forms.Label lbBand4;
        private System.Windows.Forms.Label lbBand3;
        private System.Windows.Forms.Label lbBand2;
        private System.Windows.Forms.Label lbBand1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar trackBarBand6;
        private System.Windows.Forms.TrackBar trackBarBand5;
        private System.Windows.Forms.TrackBar trackBarBand4;
        private System.Windows.Forms.TrackBar trackBarBand3;
        private System.Windows.Forms.TrackBar trackBarBand2;
        private System.Windows.Forms.TrackBar trackBarBand1;
        private System.Windows.Forms.TrackBar trackBarBand7;
        private System.Windows.Forms.TrackBar trackBarBand8;
        private System.Windows.Forms.Label lbBand6;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Label lbValue7;
        private System.Windows.Forms.Label lbValue8;
        private System.Windows.Forms.Label lbValue1;
        private System.Windows.Forms.Label lbValue2;
        private System.Windows.Forms.Label lbValue3;
        private System.Windows.Forms.Label lbValue4;
        private System.Windows.Forms.Label lbValue5;
        private System.Windows.Forms.Label lbValue6;
        private System.Windows.Forms.Button btCenter8;
        private System.Windows.Forms.Button btCenter7;
        private System.Windows.Forms.Button btCenter6;
        private System.Windows.Forms.Button btCenter5;
        private System.Windows.Forms.Button btCenter4;
        private System.Windows.Forms.Button btCenter3;
        private System.Windows.Forms.Button btCenter2;
        private System.Windows.Forms.Button btCenter1;
        private System.Windows.Forms.Timer timerAppPulse;
        private System.Windows.Forms.ToolStripButton toolStripBtEnable;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripBtLoadEQ;
        private System.Windows.Forms.ToolStripButton toolStripBtSaveEQ;
        private System.Windows.Forms.Button btCenterAll;
    }
}
