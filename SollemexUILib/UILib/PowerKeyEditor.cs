/*
 * A dialog edits a PowerKey command key through the clone made in the constructor, never through
 * the object passed in, and the caller reads the result from ResultCommandKey. The constructor
 * loads the clone into the controls, and each control's event handler writes its value straight
 * back into the clone, often rebuilding its name or send string. Checking the select-item box
 * forces the reserved shortcut and shows the item-picking panel; picking an item sets the item id,
 * Id2 and description together.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Sollemex.UILib.Properties;
using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.UILib;

public class PowerKeyEditor : OKCancelDialog
{
    private CommandKey cmdKey;

    private int selId2;

    private IContainer components;

    private Panel panelWork;

    private Label lbCmdName;

    private TextBox tbShortcutKey;

    private Button btEditShortcut;

    private ComboBox comboBoxTargetWindow;

    private TextBox tbDescription;

    private Label label2;

    private Label label3;

    private TextBox tbId;

    private Button btSelectItem;

    private CheckBox cbIsSelItemType;

    private Label lbSelectItem;

    private Panel panelIsSelItemType;

    private Label label4;

    private TextBoxIntRangeControl textBoxIntRangeControl1;

    public ArrayList MediaItemsAL = new ArrayList();

    public ArrayList ScriptsAL = new ArrayList();

    private string itemButtonName = "";

    private ArrayList selectsAL = new ArrayList();

    private string selName = "";

    private string selCmdText = "";
    
    public CommandKey ResultCommandKey => cmdKey;

    public PowerKeyEditor(CommandKey commandKeyIn)
    {
        InitializeComponent();
        panelWorkArea.Controls.Add(panelWork);
        base.Description = "Edit the PowerKey then click OK.";
        cmdKey = commandKeyIn;
        if (cmdKey == null)
        {
            cmdKey = CommandKey.PowerKeyCreate();
        }
        // Every handler below writes into this clone, so the key passed in is not reassigned by
        // this dialog.
        cmdKey = (CommandKey)cmdKey.Clone();
        // ParmInt is both the combo box index and the index into SSUtils.ItemTypeNames, so -1
        // falls back to 0, the first window.
        if (cmdKey.ParmInt == -1)
        {
            cmdKey.ParmInt = 0;
        }
        comboBoxTargetWindow.MaxDropDownItems = SSUtils.AppWindowNames.Length;
        comboBoxTargetWindow.Items.Clear();
        comboBoxTargetWindow.Items.AddRange(SSUtils.AppWindowNames);
        // This raises SelectedIndexChanged, which sets the select button's caption before the
        // dialog is shown.
        comboBoxTargetWindow.SelectedIndex = cmdKey.ParmInt;
        string keyName = cmdKey.ParmString3;
        if (string.IsNullOrEmpty(keyName))
        {
            keyName = "Unnamed";
        }
        // Setting Text fires tbDescription_TextChanged, so a blank name is stored back into the
        // key as "Unnamed".
        tbDescription.Text = keyName;
        tbId.Text = cmdKey.Id2.ToString();
        // Checking the box here fires cbIsSelItemType_CheckedChanged, which reapplies the reserved
        // shortcut.
        cbIsSelItemType.Checked = cmdKey.IsSelectItemType;
        textBoxIntRangeControl1.TextBoxValue = cmdKey.ItemId;
        textBoxIntRangeControl1.TextBoxName = "Parameter";
        SetShortcutText();
        UI4SelectItemType();
        RePerformLayout();
    }

    private void btEditShortcut_Click(object sender, EventArgs e)
    {
        ShortcutKeyEditor shortcutKeyEditor = new ShortcutKeyEditor(cmdKey.Shortcut);
        if (shortcutKeyEditor.ShowDialog() == DialogResult.OK)
        {
            ShortcutKey resultShortcutKey = shortcutKeyEditor.ResultShortcutKey;
            string powerKeySelectItemShortcutKeyString = CommandKey.PowerKeySelectItemShortcutKeyString;
            // Shortcuts are compared by their string form. The reserved select-item shortcut is
            // refused, and the early return leaves the key's shortcut unchanged.
            if (resultShortcutKey.ToString() != powerKeySelectItemShortcutKeyString)
            {
                cmdKey.Shortcut = resultShortcutKey;
                cmdKey.PowerKeySendStringCreate();
            }
            else
            {
                StatusMessageSet("Reserved Shortcut. " + powerKeySelectItemShortcutKeyString + " Use another key.", Severity.info);
                return;
            }
        }
        SetShortcutText();
    }

    private void SetShortcutText()
    {
        tbShortcutKey.Text = cmdKey.Shortcut.ToString();
    }

    private void comboBoxTargetWindow_SelectedIndexChanged(object sender, EventArgs e)
    {
        cmdKey.ParmInt = comboBoxTargetWindow.SelectedIndex;
        // The same index picks the window name and the item type name, so both arrays must stay in
        // matching order.
        itemButtonName = "Select " + SSUtils.ItemTypeNames[cmdKey.ParmInt];
        btSelectItem.Text = itemButtonName;
    }

    private void tbDescription_TextChanged(object sender, EventArgs e)
    {
        cmdKey.ParmString3 = tbDescription.Text;
        cmdKey.PowerKeyNameCreate();
    }

    private void btSelectItem_Click(object sender, EventArgs e)
    {
        // Index 0 lists media items and 1 lists scripts; any other index reuses the previous list,
        // which starts empty.
        if (cmdKey.ParmInt == 0)
        {
            selectsAL = MediaItemsAL;
        }
        if (cmdKey.ParmInt == 1)
        {
            selectsAL = ScriptsAL;
        }
        // The dialog returns -1 when nothing is chosen, and the key is then left as it was.
        int selected = UIUtils.EZListBoxDialog(itemButtonName, selectsAL);
        if (selected != -1)
        {
            NameId2Pair nameId2Pair = (NameId2Pair)selectsAL[selected];
            selName = nameId2Pair.Name;
            selId2 = nameId2Pair.Id2;
            cmdKey.ItemId = nameId2Pair.Id2;
            textBoxIntRangeControl1.TextBoxValue = cmdKey.ItemId;
            selCmdText = "Select (" + nameId2Pair.Name + ")";
            // The Id2 comes from the caption text, so picking an item named "Intro" gives the Id2
            // of "Select (Intro)".
            int id = SSUtils.Id2FromString(selCmdText);
            cmdKey.Id2 = id;
            tbId.Text = id.ToString();
            // This fires tbDescription_TextChanged, which stores the caption as the key's name.
            tbDescription.Text = selCmdText;
        }
    }

    private void UI4SelectItemType()
    {
        // Select-item keys always use the reserved shortcut, so editing it is turned off while
        // they are selected.
        btEditShortcut.Enabled = !cmdKey.IsSelectItemType;
        panelIsSelItemType.Visible = cmdKey.IsSelectItemType;
    }

    private void cbIsSelItemType_CheckedChanged(object sender, EventArgs e)
    {
        cmdKey.IsSelectItemType = cbIsSelItemType.Checked;
        // Unchecking only updates the flag and the controls; the reserved shortcut stays until it
        // is edited again.
        if (cmdKey.IsSelectItemType)
        {
            cmdKey.Shortcut = CommandKey.PowerKeySelectItemShortcutKeyGet();
            cmdKey.PowerKeySendStringCreate();
            SetShortcutText();
            // Only a blank or default name is replaced, so a name the user typed survives the
            // switch.
            if (string.IsNullOrEmpty(cmdKey.ParmString3) || cmdKey.ParmString3 == "Unnamed")
            {
                tbDescription.Text = "Select (Unknown)";
            }
        }
        UI4SelectItemType();
    }

    private void textBoxIntRangeControl1_TextValueChanged(object sender, TextChangedEventArgs e)
    {
        cmdKey.ItemId = textBoxIntRangeControl1.TextBoxValue;
        cmdKey.PowerKeyNameCreate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerKeyEditor));
        this.panelWork = new System.Windows.Forms.Panel();
        this.label4 = new System.Windows.Forms.Label();
        this.textBoxIntRangeControl1 = new Sollemex.UILib.TextBoxIntRangeControl();
        this.panelIsSelItemType = new System.Windows.Forms.Panel();
        this.lbSelectItem = new System.Windows.Forms.Label();
        this.btSelectItem = new System.Windows.Forms.Button();
        this.cbIsSelItemType = new System.Windows.Forms.CheckBox();
        this.label3 = new System.Windows.Forms.Label();
        this.tbId = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.tbDescription = new System.Windows.Forms.TextBox();
        this.comboBoxTargetWindow = new System.Windows.Forms.ComboBox();
        this.lbCmdName = new System.Windows.Forms.Label();
        this.tbShortcutKey = new System.Windows.Forms.TextBox();
        this.btEditShortcut = new System.Windows.Forms.Button();
        this.panelWork.SuspendLayout();
        this.panelIsSelItemType.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelWork
        // 
        this.panelWork.Controls.Add(this.label4);
        this.panelWork.Controls.Add(this.textBoxIntRangeControl1);
        this.panelWork.Controls.Add(this.panelIsSelItemType);
        this.panelWork.Controls.Add(this.cbIsSelItemType);
        this.panelWork.Controls.Add(this.label3);
        this.panelWork.Controls.Add(this.tbId);
        this.panelWork.Controls.Add(this.label2);
        this.panelWork.Controls.Add(this.tbDescription);
        this.panelWork.Controls.Add(this.comboBoxTargetWindow);
        this.panelWork.Controls.Add(this.lbCmdName);
        this.panelWork.Controls.Add(this.tbShortcutKey);
        this.panelWork.Controls.Add(this.btEditShortcut);
        this.panelWork.Location = new System.Drawing.Point(4, 4);
        this.panelWork.Name = "panelWork";
        this.panelWork.Size = new System.Drawing.Size(377, 278);
        this.panelWork.TabIndex = 1;
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(271, 104);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(57, 13);
        this.label4.TabIndex = 26;
        this.label4.Text = "Parameter";
        // 
        // textBoxIntRangeControl1
        // 
        this.textBoxIntRangeControl1.IntegerRange = ((Sollemex.Utils.Range)(resources.GetObject("textBoxIntRangeControl1.IntegerRange")));
        this.textBoxIntRangeControl1.Location = new System.Drawing.Point(271, 123);
        this.textBoxIntRangeControl1.Name = "textBoxIntRangeControl1";
        this.textBoxIntRangeControl1.Size = new System.Drawing.Size(103, 23);
        this.textBoxIntRangeControl1.TabIndex = 25;
        this.textBoxIntRangeControl1.TextBoxName = "Input";
        this.textBoxIntRangeControl1.TextBoxValue = 0;
        this.textBoxIntRangeControl1.TextBoxValueInt64 = ((long)(0));
        this.textBoxIntRangeControl1.TextValueChanged += new Sollemex.UILib.TextBoxIntRangeControl.ValueChangedEventHandler(this.textBoxIntRangeControl1_TextValueChanged);
        // 
        // panelIsSelItemType
        // 
        this.panelIsSelItemType.Controls.Add(this.lbSelectItem);
        this.panelIsSelItemType.Controls.Add(this.btSelectItem);
        this.panelIsSelItemType.Location = new System.Drawing.Point(12, 187);
        this.panelIsSelItemType.Name = "panelIsSelItemType";
        this.panelIsSelItemType.Size = new System.Drawing.Size(345, 58);
        this.panelIsSelItemType.TabIndex = 24;
        // 
        // lbSelectItem
        // 
        this.lbSelectItem.AutoSize = true;
        this.lbSelectItem.Location = new System.Drawing.Point(4, 4);
        this.lbSelectItem.Name = "lbSelectItem";
        this.lbSelectItem.Size = new System.Drawing.Size(246, 13);
        this.lbSelectItem.TabIndex = 23;
        this.lbSelectItem.Text = "First pick the Target Window, then select an item.";
        // 
        // btSelectItem
        // 
        this.btSelectItem.Image = global::Sollemex.UILib.Properties.Resources.ListboxSelect;
        this.btSelectItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btSelectItem.Location = new System.Drawing.Point(5, 20);
        this.btSelectItem.Name = "btSelectItem";
        this.btSelectItem.Size = new System.Drawing.Size(145, 28);
        this.btSelectItem.TabIndex = 20;
        this.btSelectItem.Text = "Select Item";
        this.btSelectItem.UseVisualStyleBackColor = true;        
        this.btSelectItem.Click += new System.EventHandler(this.btSelectItem_Click);
        // 
        // cbIsSelItemType
        // 
        this.cbIsSelItemType.AutoSize = true;
        this.cbIsSelItemType.Location = new System.Drawing.Point(12, 164);
        this.cbIsSelItemType.Name = "cbIsSelItemType";
        this.cbIsSelItemType.Size = new System.Drawing.Size(156, 17);
        this.cbIsSelItemType.TabIndex = 22;
        this.cbIsSelItemType.Text = "Is a \'Select Item\' PowerKey";
        this.cbIsSelItemType.UseVisualStyleBackColor = true;
        this.cbIsSelItemType.CheckedChanged += new System.EventHandler(this.cbIsSelItemType_CheckedChanged);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(251, 11);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(17, 13);
        this.label3.TabIndex = 19;
        this.label3.Text = "Id";
        // 
        // tbId
        // 
        this.tbId.Location = new System.Drawing.Point(274, 7);
        this.tbId.Name = "tbId";
        this.tbId.ReadOnly = true;
        this.tbId.Size = new System.Drawing.Size(86, 21);
        this.tbId.TabIndex = 18;
        // 
        // label2
        // 
        this.label2.Image = global::Sollemex.UILib.Properties.Resources.PowerKey16b;
        this.label2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.label2.Location = new System.Drawing.Point(12, 8);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(109, 18);
        this.label2.TabIndex = 17;
        this.label2.Text = "PowerKey Name";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // tbDescription
        // 
        this.tbDescription.Location = new System.Drawing.Point(12, 33);
        this.tbDescription.Name = "tbDescription";
        this.tbDescription.Size = new System.Drawing.Size(348, 21);
        this.tbDescription.TabIndex = 15;
        this.tbDescription.TextChanged += new System.EventHandler(this.tbDescription_TextChanged);
        // 
        // comboBoxTargetWindow
        // 
        this.comboBoxTargetWindow.FormattingEnabled = true;
        this.comboBoxTargetWindow.Location = new System.Drawing.Point(12, 84);
        this.comboBoxTargetWindow.Name = "comboBoxTargetWindow";
        this.comboBoxTargetWindow.Size = new System.Drawing.Size(204, 21);
        this.comboBoxTargetWindow.TabIndex = 14;
        this.comboBoxTargetWindow.SelectedIndexChanged += new System.EventHandler(this.comboBoxTargetWindow_SelectedIndexChanged);
        // 
        // lbCmdName
        // 
        this.lbCmdName.AutoSize = true;
        this.lbCmdName.Location = new System.Drawing.Point(12, 65);
        this.lbCmdName.Name = "lbCmdName";
        this.lbCmdName.Size = new System.Drawing.Size(80, 13);
        this.lbCmdName.TabIndex = 11;
        this.lbCmdName.Text = "Target Window";
        // 
        // tbShortcutKey
        // 
        this.tbShortcutKey.Location = new System.Drawing.Point(148, 124);
        this.tbShortcutKey.Name = "tbShortcutKey";
        this.tbShortcutKey.ReadOnly = true;
        this.tbShortcutKey.Size = new System.Drawing.Size(117, 21);
        this.tbShortcutKey.TabIndex = 10;
        // 
        // btEditShortcut
        // 
        this.btEditShortcut.Image = global::Sollemex.UILib.Properties.Resources.Shortcut16;
        this.btEditShortcut.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.btEditShortcut.Location = new System.Drawing.Point(12, 120);
        this.btEditShortcut.Name = "btEditShortcut";
        this.btEditShortcut.Size = new System.Drawing.Size(128, 28);
        this.btEditShortcut.TabIndex = 8;
        this.btEditShortcut.Text = "Edit Shortcut";
        this.btEditShortcut.UseVisualStyleBackColor = true;        
        this.btEditShortcut.Click += new System.EventHandler(this.btEditShortcut_Click);
        // 
        // PowerKeyEditor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.ClientSize = new System.Drawing.Size(386, 325);
        this.Controls.Add(this.panelWork);
        this.DescriptionVisible = true;
        this.Name = "PowerKeyEditor";
        this.Text = "PowerKey Editor";
        this.Title = "PowerKey Editor";
        this.Controls.SetChildIndex(this.panelWork, 0);
        this.panelWork.ResumeLayout(false);
        this.panelWork.PerformLayout();
        this.panelIsSelItemType.ResumeLayout(false);
        this.panelIsSelItemType.PerformLayout();
        this.ResumeLayout(false);

    }
}
