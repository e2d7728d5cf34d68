namespace Sollemex.FxEffectsNA
{
    partial class DspChainEditor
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Sollemex.FxEffectsNA.DspChainEditor));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btAutoName = new System.Windows.Forms.Button();
            this.tbSummary = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btEffectsReorder = new System.Windows.Forms.Button();
            this.btEffectsSet = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btAutoName);
            this.panel1.Controls.Add(this.tbSummary);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btEffectsReorder);
            this.panel1.Controls.Add(this.btEffectsSet);
            this.panel1.Controls.Add(this.tbName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(350, 208);
            this.panel1.TabIndex = 1;
            // 
            // btAutoName
            // 
            this.btAutoName.Image = global::Sollemex.FxEffectsNA.Properties.Resources.IdTag;
            this.btAutoName.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAutoName.Location = new System.Drawing.Point(9, 40);
            this.btAutoName.Name = "btAutoName";
            this.btAutoName.Size = new System.Drawing.Size(87, 23);
            this.btAutoName.TabIndex = 6;
            this.btAutoName.Text = "Auto Name";
            this.btAutoName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btAutoName.UseVisualStyleBackColor = true;
            this.btAutoName.Click += new System.EventHandler(this.btAutoName_Click);
            // 
            // tbSummary
            // 
            this.tbSummary.Location = new System.Drawing.Point(12, 81);
            this.tbSummary.Multiline = true;
            this.tbSummary.Name = "tbSummary";
            this.tbSummary.ReadOnly = true;
            this.tbSummary.Size = new System.Drawing.Size(333, 120);
            this.tbSummary.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 65);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Summary";
            // 
            // btEffectsReorder
            // 
            this.btEffectsReorder.Image = ((System.Drawing.Image)(resources.GetObject("btEffectsReorder.Image")));
            this.btEffectsReorder.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEffectsReorder.Location = new System.Drawing.Point(234, 39);
            this.btEffectsReorder.Name = "btEffectsReorder";
            this.btEffectsReorder.Size = new System.Drawing.Size(110, 24);
            this.btEffectsReorder.TabIndex = 3;
            this.btEffectsReorder.Text = "Reorder Effects";
            this.btEffectsReorder.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btEffectsReorder.UseVisualStyleBackColor = true;
            this.btEffectsReorder.Click += new System.EventHandler(this.btEffectsReorder_Click);
            // 
            // btEffectsSet
            // 
            this.btEffectsSet.Image = ((System.Drawing.Image)(resources.GetObject("btEffectsSet.Image")));
            this.btEffectsSet.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btEffectsSet.Location = new System.Drawing.Point(111, 39);
            this.btEffectsSet.Name = "btEffectsSet";
            this.btEffectsSet.Size = new System.Drawing.Size(107, 24);
            this.btEffectsSet.TabIndex = 2;
            this.btEffectsSet.Text = "Change Effects";
            this.btEffectsSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btEffectsSet.UseVisualStyleBackColor = true;
            this.btEffectsSet.Click += new System.EventHandler(this.btEffectsSet_Click);
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(75, 12);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(270, 21);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // label1
            // 
            this.label1.Image = global::Sollemex.FxEffectsNA.Properties.Resources.ChainBgndMint;
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // DspChainEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(358, 255);
            this.Controls.Add(this.panel1);
            this.DescriptionVisible = true;
            this.Name = "DspChainEditor";
            this.Text = "DSP Chain Editor";
            this.Title = "DSP Chain Editor";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbSummary;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btEffectsReorder;
        private System.Windows.Forms.Button btEffectsSet;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btAutoName;
    }
}
