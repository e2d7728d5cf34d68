namespace Sollemex.UILib
{
	partial class IPCCueEditor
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.tbTargetFname = new System.Windows.Forms.TextBox();
			this.lbTargetFname = new System.Windows.Forms.Label();
			this.btClientOverrideClear = new System.Windows.Forms.Button();
			this.btClientOverrideSet = new System.Windows.Forms.Button();
			this.tbClientOverride = new System.Windows.Forms.TextBox();
			this.btKeywordFromName = new System.Windows.Forms.Button();
			this.lbRemoteOverR = new System.Windows.Forms.Label();
			this.tbKeywords = new System.Windows.Forms.TextBox();
			this.lbKeyword = new System.Windows.Forms.Label();
			this.comboBoxTargetType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbTargetId = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.lbName = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.tbTargetFname);
			this.panel1.Controls.Add(this.lbTargetFname);
			this.panel1.Controls.Add(this.btClientOverrideClear);
			this.panel1.Controls.Add(this.btClientOverrideSet);
			this.panel1.Controls.Add(this.tbClientOverride);
			this.panel1.Controls.Add(this.btKeywordFromName);
			this.panel1.Controls.Add(this.lbRemoteOverR);
			this.panel1.Controls.Add(this.tbKeywords);
			this.panel1.Controls.Add(this.lbKeyword);
			this.panel1.Controls.Add(this.comboBoxTargetType);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.tbTargetId);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.tbName);
			this.panel1.Controls.Add(this.lbName);
			this.panel1.Location = new System.Drawing.Point(4, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(409, 233);
			this.panel1.TabIndex = 1;
			// 
			// tbTargetFname
			// 
			this.tbTargetFname.Location = new System.Drawing.Point(102, 105);
			this.tbTargetFname.Name = "tbTargetFname";
			this.tbTargetFname.Size = new System.Drawing.Size(298, 21);
			this.tbTargetFname.TabIndex = 19;
			this.tbTargetFname.TextChanged += new System.EventHandler(this.tbTargetFname_TextChanged);
			// 
			// lbTargetFname
			// 
			this.lbTargetFname.AutoSize = true;
			this.lbTargetFname.Location = new System.Drawing.Point(14, 109);
			this.lbTargetFname.Name = "lbTargetFname";
			this.lbTargetFname.Size = new System.Drawing.Size(84, 13);
			this.lbTargetFname.TabIndex = 18;
			this.lbTargetFname.Text = "Target Filename";
			// 
			// btClientOverrideClear
			// 
			this.btClientOverrideClear.Image = global::Sollemex.UILib.Properties.Resources.DeleteRed;
			this.btClientOverrideClear.Location = new System.Drawing.Point(374, 152);
			this.btClientOverrideClear.Name = "btClientOverrideClear";
			this.btClientOverrideClear.Size = new System.Drawing.Size(24, 24);
			this.btClientOverrideClear.TabIndex = 17;
			this.btClientOverrideClear.UseVisualStyleBackColor = true;
			this.btClientOverrideClear.Click += new System.EventHandler(this.btClientOverrideClear_Click);
			// 
			// btClientOverrideSet
			// 
			this.btClientOverrideSet.Image = global::Sollemex.UILib.Properties.Resources.EditPencil16;
			this.btClientOverrideSet.Location = new System.Drawing.Point(343, 152);
			this.btClientOverrideSet.Name = "btClientOverrideSet";
			this.btClientOverrideSet.Size = new System.Drawing.Size(24, 24);
			this.btClientOverrideSet.TabIndex = 16;
			this.btClientOverrideSet.UseVisualStyleBackColor = true;
			this.btClientOverrideSet.Click += new System.EventHandler(this.btClientOverrideSet_Click);
			// 
			// tbClientOverride
			// 
			this.tbClientOverride.Location = new System.Drawing.Point(102, 154);
			this.tbClientOverride.Name = "tbClientOverride";
			this.tbClientOverride.ReadOnly = true;
			this.tbClientOverride.Size = new System.Drawing.Size(237, 21);
			this.tbClientOverride.TabIndex = 15;
			// 
			// btKeywordFromName
			// 
			this.btKeywordFromName.Location = new System.Drawing.Point(307, 188);
			this.btKeywordFromName.Name = "btKeywordFromName";
			this.btKeywordFromName.Size = new System.Drawing.Size(93, 23);
			this.btKeywordFromName.TabIndex = 11;
			this.btKeywordFromName.Text = "Set from Name";
			this.btKeywordFromName.UseVisualStyleBackColor = true;
			this.btKeywordFromName.Click += new System.EventHandler(this.btKeywordFromName_Click);
			// 
			// lbRemoteOverR
			// 
			this.lbRemoteOverR.AutoSize = true;
			this.lbRemoteOverR.Location = new System.Drawing.Point(14, 138);
			this.lbRemoteOverR.Name = "lbRemoteOverR";
			this.lbRemoteOverR.Size = new System.Drawing.Size(119, 13);
			this.lbRemoteOverR.TabIndex = 9;
			this.lbRemoteOverR.Text = "Remote Client Override";
			// 
			// tbKeywords
			// 
			this.tbKeywords.Location = new System.Drawing.Point(102, 189);
			this.tbKeywords.Name = "tbKeywords";
			this.tbKeywords.Size = new System.Drawing.Size(198, 21);
			this.tbKeywords.TabIndex = 8;
			this.tbKeywords.TextChanged += new System.EventHandler(this.tbKeywords_TextChanged);
			// 
			// lbKeyword
			// 
			this.lbKeyword.AutoSize = true;
			this.lbKeyword.Location = new System.Drawing.Point(30, 193);
			this.lbKeyword.Name = "lbKeyword";
			this.lbKeyword.Size = new System.Drawing.Size(68, 13);
			this.lbKeyword.TabIndex = 7;
			this.lbKeyword.Text = "Voice Phrase";
			// 
			// comboBoxTargetType
			// 
			this.comboBoxTargetType.FormattingEnabled = true;
			this.comboBoxTargetType.Location = new System.Drawing.Point(102, 72);
			this.comboBoxTargetType.Name = "comboBoxTargetType";
			this.comboBoxTargetType.Size = new System.Drawing.Size(134, 21);
			this.comboBoxTargetType.TabIndex = 6;
			this.comboBoxTargetType.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetType_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(23, 76);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(75, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "* Target Type";
			// 
			// tbTargetId
			// 
			this.tbTargetId.Location = new System.Drawing.Point(102, 38);
			this.tbTargetId.Name = "tbTargetId";
			this.tbTargetId.Size = new System.Drawing.Size(134, 21);
			this.tbTargetId.TabIndex = 3;
			this.tbTargetId.TextChanged += new System.EventHandler(this.tbTargetId_TextChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(37, 42);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "* Target Id";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(102, 7);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(298, 21);
			this.tbName.TabIndex = 1;
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// lbName
			// 
			this.lbName.AutoSize = true;
			this.lbName.Location = new System.Drawing.Point(33, 11);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(65, 13);
			this.lbName.TabIndex = 0;
			this.lbName.Text = "* Cue Name";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(304, 46);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(87, 13);
			this.label3.TabIndex = 20;
			this.label3.Text = "* Required fields";
			// 
			// IPCCueEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(419, 286);
			this.Controls.Add(this.panel1);
			this.DescriptionVisible = true;
			this.Name = "IPCCueEditor";
			this.Text = "IPC Cue Editor";
			this.Title = "IPC Cue Editor";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox comboBoxTargetType;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbTargetId;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.TextBox tbKeywords;
		private System.Windows.Forms.Label lbKeyword;
		private System.Windows.Forms.Label lbRemoteOverR;
		private System.Windows.Forms.Button btKeywordFromName;
		private System.Windows.Forms.TextBox tbClientOverride;
		private System.Windows.Forms.Button btClientOverrideClear;
		private System.Windows.Forms.Button btClientOverrideSet;
		private System.Windows.Forms.TextBox tbTargetFname;
		private System.Windows.Forms.Label lbTargetFname;
		private System.Windows.Forms.Label label3;
	}
}
