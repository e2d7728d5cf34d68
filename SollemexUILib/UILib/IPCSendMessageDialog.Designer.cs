using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Sollemex.Utils;

namespace Sollemex.UILib
{
    partial class IPCSendMessageDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox tbCommand;
        private System.Windows.Forms.Label label2;
        private ComboBox comboBoxClientPicker;
        private Label label1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripBtSend;
        private ToolStripButton toolStripbtRecallFwd;
        private ToolStripButton toolStripBtRecallRev;
        private ToolStripButton toolStripBtEmptyRecall;
        private ToolStripButton toolStripBtCmdSel;
        private ToolStripButton toolStripBtRefresh;
        private ToolStripButton toolStripBtPaste;
        private ToolStripButton toolStripBtCopy;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripBtEncrypt;
        private ToolStripButton toolStripBtDecrypt;
        private ToolStripSeparator toolStripSeparator3;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtSend = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtPaste = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtCmdSel = new System.Windows.Forms.ToolStripButton();
            this.toolStripbtRecallFwd = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtRecallRev = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtEmptyRecall = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtEncrypt = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtDecrypt = new System.Windows.Forms.ToolStripButton();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxClientPicker = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbCommand = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBoxClientPicker);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.tbCommand);
            this.panel1.Location = new System.Drawing.Point(3, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(384, 123);
            this.panel1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtSend,
            this.toolStripSeparator2,
            this.toolStripBtCopy,
            this.toolStripBtPaste,
            this.toolStripSeparator1,
            this.toolStripBtCmdSel,
            this.toolStripbtRecallFwd,
            this.toolStripBtRecallRev,
            this.toolStripBtEmptyRecall,
            this.toolStripSeparator3,
            this.toolStripBtRefresh,
            this.toolStripBtEncrypt,
            this.toolStripBtDecrypt});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(384, 25);
            this.toolStrip1.TabIndex = 11;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripBtSend
            // 
            this.toolStripBtSend.AutoSize = false;
            this.toolStripBtSend.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripBtSend.Image = global::Sollemex.UILib.Properties.Resources.MessageSend;
            this.toolStripBtSend.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripBtSend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtSend.Name = "toolStripBtSend";
            this.toolStripBtSend.Size = new System.Drawing.Size(75, 22);
            this.toolStripBtSend.Text = "Send";
            this.toolStripBtSend.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripBtSend.ToolTipText = "Send Command";
            this.toolStripBtSend.Click += new System.EventHandler(this.toolStripBtSend_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtCopy
            // 
            this.toolStripBtCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtCopy.Image = global::Sollemex.UILib.Properties.Resources.CopyHS;
            this.toolStripBtCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtCopy.Name = "toolStripBtCopy";
            this.toolStripBtCopy.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtCopy.ToolTipText = "Copy";
            this.toolStripBtCopy.Click += new System.EventHandler(this.toolStripBtCopy_Click);
            // 
            // toolStripBtPaste
            // 
            this.toolStripBtPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtPaste.Image = global::Sollemex.UILib.Properties.Resources.PasteHS;
            this.toolStripBtPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtPaste.Name = "toolStripBtPaste";
            this.toolStripBtPaste.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtPaste.ToolTipText = "Paste";
            this.toolStripBtPaste.Click += new System.EventHandler(this.toolStripBtPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtCmdSel
            // 
            this.toolStripBtCmdSel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtCmdSel.Image = global::Sollemex.UILib.Properties.Resources.ListboxSelect;
            this.toolStripBtCmdSel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtCmdSel.Name = "toolStripBtCmdSel";
            this.toolStripBtCmdSel.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtCmdSel.ToolTipText = "Command Picker";
            this.toolStripBtCmdSel.Click += new System.EventHandler(this.toolStripBtCmdSel_Click);
            // 
            // toolStripbtRecallFwd
            // 
            this.toolStripbtRecallFwd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripbtRecallFwd.Image = global::Sollemex.UILib.Properties.Resources.Edit_RedoHS;
            this.toolStripbtRecallFwd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripbtRecallFwd.Name = "toolStripbtRecallFwd";
            this.toolStripbtRecallFwd.Size = new System.Drawing.Size(23, 22);
            this.toolStripbtRecallFwd.ToolTipText = "Recall - Forward";
            this.toolStripbtRecallFwd.Click += new System.EventHandler(this.toolStripbtRecallFwd_Click);
            // 
            // toolStripBtRecallRev
            // 
            this.toolStripBtRecallRev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtRecallRev.Image = global::Sollemex.UILib.Properties.Resources.Undo;
            this.toolStripBtRecallRev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtRecallRev.Name = "toolStripBtRecallRev";
            this.toolStripBtRecallRev.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtRecallRev.ToolTipText = "Recall - Reverse";
            this.toolStripBtRecallRev.Click += new System.EventHandler(this.toolStripBtRecallRev_Click);
            // 
            // toolStripBtEmptyRecall
            // 
            this.toolStripBtEmptyRecall.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtEmptyRecall.Image = global::Sollemex.UILib.Properties.Resources.DeleteRed;
            this.toolStripBtEmptyRecall.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtEmptyRecall.Name = "toolStripBtEmptyRecall";
            this.toolStripBtEmptyRecall.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtEmptyRecall.ToolTipText = "Empty Recall List";
            this.toolStripBtEmptyRecall.Click += new System.EventHandler(this.toolStripBtEmptyRecall_Click);
            // 
            // toolStripBtRefresh
            // 
            this.toolStripBtRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtRefresh.Image = global::Sollemex.UILib.Properties.Resources.RefreshValue;
            this.toolStripBtRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtRefresh.Name = "toolStripBtRefresh";
            this.toolStripBtRefresh.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtRefresh.ToolTipText = "Refresh Client List";
            this.toolStripBtRefresh.Click += new System.EventHandler(this.toolStripBtRefresh_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtEncrypt
            // 
            this.toolStripBtEncrypt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtEncrypt.Image = global::Sollemex.UILib.Properties.Resources.KeyBlue16;
            this.toolStripBtEncrypt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtEncrypt.Name = "toolStripBtEncrypt";
            this.toolStripBtEncrypt.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtEncrypt.Text = "Encrypt Command";
            this.toolStripBtEncrypt.Click += new System.EventHandler(this.toolStripBtEncrypt_Click);
            // 
            // toolStripBtDecrypt
            // 
            this.toolStripBtDecrypt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtDecrypt.Image = global::Sollemex.UILib.Properties.Resources.LockOpen16;
            this.toolStripBtDecrypt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtDecrypt.Name = "toolStripBtDecrypt";
            this.toolStripBtDecrypt.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtDecrypt.Text = "Decrypt Command";
            this.toolStripBtDecrypt.Click += new System.EventHandler(this.toolStripBtDecrypt_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Command";
            // 
            // comboBoxClientPicker
            // 
            this.comboBoxClientPicker.FormattingEnabled = true;
            this.comboBoxClientPicker.Location = new System.Drawing.Point(9, 91);
            this.comboBoxClientPicker.Name = "comboBoxClientPicker";
            this.comboBoxClientPicker.Size = new System.Drawing.Size(359, 21);
            this.comboBoxClientPicker.TabIndex = 3;
            this.comboBoxClientPicker.SelectedIndexChanged += new System.EventHandler(this.comboBoxClientPicker_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Destination Client.";
            // 
            // tbCommand
            // 
            this.tbCommand.Location = new System.Drawing.Point(9, 41);
            this.tbCommand.Name = "tbCommand";
            this.tbCommand.Size = new System.Drawing.Size(359, 21);
            this.tbCommand.TabIndex = 0;
            // 
            // IPCSendMessageDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(393, 195);
            this.Controls.Add(this.panel1);
            this.DescriptionVisible = true;
            this.Name = "IPCSendMessageDialog";
            this.Text = "IPC - Send Adhoc Command";
            this.Title = "IPC - Send Adhoc Command";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IPCSendMessageDialog_FormClosing);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
