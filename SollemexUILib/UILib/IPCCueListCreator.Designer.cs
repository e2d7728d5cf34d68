namespace Sollemex.UILib
{
	partial class IPCCueListCreator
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btAddScriptCues = new System.Windows.Forms.Button();
			this.btAddItemCues = new System.Windows.Forms.Button();
			this.btExport = new System.Windows.Forms.Button();
			this.btClearAllCues = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.tbName = new System.Windows.Forms.TextBox();
			this.btViewCueList = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btViewCueList);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.btExport);
			this.panel1.Controls.Add(this.btClearAllCues);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.tbName);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(317, 192);
			this.panel1.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btAddScriptCues);
			this.groupBox1.Controls.Add(this.btAddItemCues);
			this.groupBox1.Location = new System.Drawing.Point(20, 39);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(281, 57);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Add Cues";
			// 
			// btAddScriptCues
			// 
			this.btAddScriptCues.Image = global::Sollemex.UILib.Properties.Resources.AddViolet16;
			this.btAddScriptCues.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btAddScriptCues.Location = new System.Drawing.Point(151, 20);
			this.btAddScriptCues.Name = "btAddScriptCues";
			this.btAddScriptCues.Size = new System.Drawing.Size(118, 23);
			this.btAddScriptCues.TabIndex = 3;
			this.btAddScriptCues.Text = "Add Script Cues";
			this.btAddScriptCues.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btAddScriptCues.UseVisualStyleBackColor = true;
			this.btAddScriptCues.Click += new System.EventHandler(this.btAddScriptCues_Click);
			// 
			// btAddItemCues
			// 
			this.btAddItemCues.Image = global::Sollemex.UILib.Properties.Resources.Add16;
			this.btAddItemCues.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btAddItemCues.Location = new System.Drawing.Point(6, 20);
			this.btAddItemCues.Name = "btAddItemCues";
			this.btAddItemCues.Size = new System.Drawing.Size(118, 23);
			this.btAddItemCues.TabIndex = 0;
			this.btAddItemCues.Text = "Add Item Cues";
			this.btAddItemCues.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btAddItemCues.UseVisualStyleBackColor = true;
			this.btAddItemCues.Click += new System.EventHandler(this.btAddItemCues_Click);
			// 
			// btExport
			// 
			this.btExport.Image = global::Sollemex.UILib.Properties.Resources.Export;
			this.btExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btExport.Location = new System.Drawing.Point(26, 160);
			this.btExport.Name = "btExport";
			this.btExport.Size = new System.Drawing.Size(118, 23);
			this.btExport.TabIndex = 5;
			this.btExport.Text = "Export Cue List";
			this.btExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btExport.UseVisualStyleBackColor = true;
			this.btExport.Click += new System.EventHandler(this.btExport_Click);
			// 
			// btClearAllCues
			// 
			this.btClearAllCues.Image = global::Sollemex.UILib.Properties.Resources.New16;
			this.btClearAllCues.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btClearAllCues.Location = new System.Drawing.Point(26, 102);
			this.btClearAllCues.Name = "btClearAllCues";
			this.btClearAllCues.Size = new System.Drawing.Size(118, 23);
			this.btClearAllCues.TabIndex = 4;
			this.btClearAllCues.Text = "Create New List";
			this.btClearAllCues.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btClearAllCues.UseVisualStyleBackColor = true;
			this.btClearAllCues.Click += new System.EventHandler(this.btClearAllCues_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Name";
			// 
			// tbName
			// 
			this.tbName.Location = new System.Drawing.Point(57, 12);
			this.tbName.Name = "tbName";
			this.tbName.Size = new System.Drawing.Size(244, 21);
			this.tbName.TabIndex = 1;
			this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
			// 
			// btViewCueList
			// 
			this.btViewCueList.Image = global::Sollemex.UILib.Properties.Resources.View;
			this.btViewCueList.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btViewCueList.Location = new System.Drawing.Point(26, 131);
			this.btViewCueList.Name = "btViewCueList";
			this.btViewCueList.Size = new System.Drawing.Size(118, 23);
			this.btViewCueList.TabIndex = 7;
			this.btViewCueList.Text = "View Cue List";
			this.btViewCueList.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btViewCueList.UseVisualStyleBackColor = true;
			this.btViewCueList.Click += new System.EventHandler(this.btViewCueList_Click);
			// 
			// IPCCueListCreator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(347, 261);
			this.Controls.Add(this.panel1);
			this.DescriptionVisible = true;
			this.Name = "IPCCueListCreator";
			this.Text = "Cue List Creator/Exporter";
			this.Title = "Cue List Creator/Exporter";
			this.Controls.SetChildIndex(this.panel1, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btClearAllCues;
		private System.Windows.Forms.Button btAddScriptCues;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbName;
		private System.Windows.Forms.Button btAddItemCues;
		private System.Windows.Forms.Button btExport;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btViewCueList;
	}
}
