/*
 * A modal dialog that edits a working copy of an IntGroup: its name, its source list name and id,
 * and its ordered list of integer item ids. Items are chosen from two parallel source lists, where
 * srcListNames[i] is the name shown for srcListIds[i]. Text-change handlers write straight into
 * the copy, and the Add, Remove, Remove All and Reorder buttons change its id list, each followed
 * by UIItemsChangedUpdate to rebuild the item description and warn about duplicates. ResultGroup
 * exposes the copy with every edit applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Sollemex.Utils;
using Sollemex.UtilsBase;



namespace Sollemex.UILib
{
    /// <summary>
    /// Provides ability to map any int[] to the intGroup class. 
    /// Provides Id list, and EZ user editing capability.
    /// </summary>
    public class IntGroupEditor : UILib.OKCancelDialog
    {
        /// <summary>
        /// The group that all edits go to; when a group is passed in, this holds the result of its
        /// Clone, not the caller's object.
        /// </summary>
        private IntGroup resultGrp;
        /// <summary>
        /// Parallel to srcListIds: the same index must name and identify the same item, since
        /// ItemsAddMultiple and NamesListFromIntListGet translate between them by position.
        /// </summary>
        private ArrayList srcListNames;
        private List<int> srcListIds;
        private bool allowDuplicateItems = false;
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label3;
        private TextBox tbSourceId;
        private Label label2;
        private TextBox tbId;
        private GroupBox groupBoxItems;
        private Button btItemsRemove;
        private Button btItemsAdd;
        private Label label1;
        private TextBox tbName;
        private TextBox tbItemDesc;
        private Button btRemoveAll;
        private Button btReorder;
        private TextBox tbSourceName;
        private Label label4;
        /// <summary>
        /// Reused buffer for the item description; UIItemsChangedUpdate clears it before each
        /// rebuild.
        /// </summary>
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        /// <summary>
        /// Provides ability to map any int[] to the intGroup class. 
        /// Provides Id list, and EZ user editing capability.
        /// </summary>
        /// <param name="intGroupIn">Can be null. Will be created.</param>
        /// <param name="srcListNamesIn">List of names associated with the list.</param>
        /// <param name="srcListIdsIn">List of integer Ids associated with the list.</param>
        public IntGroupEditor(IntGroup intGroupIn, ArrayList srcListNamesIn, List<int> srcListIdsIn)
        {
            InitializeComponent();

            this.srcListNames = srcListNamesIn;
            this.srcListIds = srcListIdsIn;

            if (intGroupIn == null)
                resultGrp = new IntGroup();
            else
            {
                // Clone the object passed in and get it into display state.
                resultGrp = (IntGroup)intGroupIn.Clone();
                // Id2 is copied from the original after cloning, so the copy always carries the
                // same Id2 whatever Clone does with it.
                resultGrp.Id2 = intGroupIn.Id2;
            }
            // The TextChanged handlers are already wired by InitializeComponent, so setting these
            // texts also writes the same values back into resultGrp.
            tbName.Text = resultGrp.Name;
            tbId.Text = resultGrp.Id2.ToString();
            tbSourceId.Text = resultGrp.SourceListId2.ToString();
            tbSourceName.Text = resultGrp.SourceListName;
            groupBoxItems.Text = resultGrp.GroupTypeName + "s in Group (Id, Name)";
            this.Title = resultGrp.GroupTypeName + " Group Editor";


            // Fills the item description and runs the duplicate check before the dialog is first
            // shown.
            UIItemsChangedUpdate();

            this.PerformLayout();
            this.RePerformLayout();
        }

        /// <summary>
        /// The resultant IntGroup from any edits performed.
        /// </summary>
        public IntGroup ResultGroup
        {
            get { return resultGrp; }
        }

        /// <summary>
        /// Should duplicate Items be allowed in the group. Default is false.
        /// </summary>
        public bool AllowDuplicateItems
        {
            get { return allowDuplicateItems; }
            set { this.allowDuplicateItems = value; }
        }
        #region UICode
        /// <summary>
        /// Each button handler changes the id list first and then refreshes, so the description
        /// never shows a stale list.
        /// </summary>
        private void btItemsAdd_Click(object sender, EventArgs e)
        {
            ItemsAddMultiple();
            UIItemsChangedUpdate();
        }
        

        /// <summary>
        /// Allows user selection of existing list of items in scroll to add one or 
        /// more item to this IntGroup list.
        /// </summary>
        private void ItemsAddMultiple()
        {
            ListBox lbSelected;
            // The picker shows every source name, so a selected index is a position in
            // srcListNames and therefore also in srcListIds.
            ListBoxDialog lbDlg = new ListBoxDialog(this.srcListNames);

            lbDlg.Title = "Select Items to Add";
            lbDlg.SelectMode = SelectionMode.MultiExtended;
            lbSelected = lbDlg.ListBoxObject;

            if (ListBoxDialog.RecallSize != SSUtils.Size00)
                lbDlg.Size = ListBoxDialog.RecallSize;

            lbDlg.UIReSize();

            if (lbDlg.ShowDialog() == DialogResult.OK)
                if (lbSelected.SelectedIndices.Count > 0)
                {
                    int _Idx = 0;
                    int _srcId;
                    // Selected ids are appended in selection order with no duplicate check; for
                    // example, selecting positions 0 and 3 appends srcListIds[0] and then
                    // srcListIds[3], even if either is already in the group.
                    for (int i = 0; i < lbSelected.SelectedIndices.Count; i++)
                    {
                        _Idx = lbSelected.SelectedIndices[i];
                        _srcId = this.srcListIds[_Idx];
                        resultGrp.groupId2List.Add(_srcId);
                    }
                    StatusMessageSet(lbSelected.SelectedIndices.Count.ToString() + " Item(s) added.", Severity.Verbose);
                }
            lbDlg.Dispose();
        }

        /// <summary>
        /// Builds one display name per group entry in group order, so position i here matches
        /// groupId2List[i]; ItemsRemoveMultiple and IntListFromNamesListGet depend on that. Ids
        /// absent from srcListIds appear as "NOT_FOUND".
        /// </summary>
        private ArrayList NamesListFromIntListGet()
        {
            ArrayList tempItemNamesAL = new ArrayList();
            int _id;
            int _idx;
            for (int i = 0; i < this.resultGrp.groupId2List.Count; i++)
            {
                _id = this.resultGrp.groupId2List[i];
                _idx = SSUtils.FindIntMatch(this.srcListIds, _id);
                if (_idx == -1)
                    tempItemNamesAL.Add("NOT_FOUND");
                else
                    tempItemNamesAL.Add(this.srcListNames[_idx]);
            }
            return tempItemNamesAL;
        }

        
        private void ItemsRemoveMultiple()
        {
            ListBox lbSelected;
            // Unlike the Add picker, this one lists the group's own entries, so a selected index
            // is a position in groupId2List.
            ListBoxDialog lbDlg = new ListBoxDialog(NamesListFromIntListGet());

            lbDlg.Title = "Select Items to Delete";
            lbDlg.SelectMode = SelectionMode.MultiExtended;
            lbSelected = lbDlg.ListBoxObject;

            if (ListBoxDialog.RecallSize != SSUtils.Size00)
                lbDlg.Size = ListBoxDialog.RecallSize;

            lbDlg.UIReSize();

            if (lbDlg.ShowDialog() == DialogResult.OK)
                if (lbSelected.SelectedIndices.Count > 0)
                {
                    // With the indices in ascending order, as ListBox reports them, removing
                    // positions 1 and 3 from [10,20,30,40] takes index 3 first, giving [10,20,30],
                    // then index 1, giving [10,30].
                    int _Idx = 0;
                    // This deletes in reverser order so the indexs are not modified in the original array
                    // as we go along.
                    for (int i =lbSelected.SelectedIndices.Count-1; i > -1; i--)
                    {
                        _Idx = lbSelected.SelectedIndices[i];
                        resultGrp.groupId2List.RemoveAt(_Idx);
                    }
                    StatusMessageSet(lbSelected.SelectedIndices.Count.ToString() + " Item(s) removed.", Severity.Verbose);
                }
            lbDlg.Dispose();
        }
        private void btItemsRemove_Click(object sender, EventArgs e)
        {
            ItemsRemoveMultiple();
            UIItemsChangedUpdate();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // The group name follows every keystroke, so no separate commit step is needed on OK.
            resultGrp.Name = tbName.Text;
        }

        private void UIItemsChangedUpdate()
        {
            sb.Clear();
            // The description is derived from the group's ids and the two source lists, so it must
            // be rebuilt after any change to either.
            IntGroup.GroupItemsDescGet(resultGrp, sb, this.srcListNames, this.srcListIds);
            tbItemDesc.Text = sb.ToString();
            DuplicateItemsCheck();
        }

        /// <summary>
        /// For each entry, counts how many entries equal it, including itself. With no duplicates
        /// the total equals Count, and any repeat pushes it higher: [5,7,5] gives 2+1+2 = 5, which
        /// is more than 3. The result is only a warning; the list is not changed, and the check is
        /// skipped when duplicates are allowed.
        /// </summary>
        private void DuplicateItemsCheck()
        {
            if (!this.allowDuplicateItems)
            {
                int dupeCount = 0;
                foreach (int activeCueId in resultGrp.groupId2List)
                {
                    for (int i = 0; i < resultGrp.groupId2List.Count; i++)
                    {
                        if (resultGrp.groupId2List[i] == activeCueId)
                            dupeCount++;
                    }
                }

                if (dupeCount > resultGrp.groupId2List.Count) //  (2nd loop inflates).
                {
                    StatusMessageSet( " Duplicate Item(s) detected. Remove Duplicates.", Severity.Warning);
                }
            }
        }

        private void btRemoveAll_Click(object sender, EventArgs e)
        {
            // Replaces the list outright, without asking for confirmation.
            resultGrp.groupId2List = new List<int>();
            UIItemsChangedUpdate();
            StatusMessageSet("All items removed.", Severity.Verbose);

        }

        private void btReorder_Click(object sender, EventArgs e)
        {
            // With zero or one item there is no order to change, so the reorder dialog is not
            // opened.
            if (resultGrp.groupId2List.Count <= 1)
            {
                StatusMessageSet("Cannot reorder " + resultGrp.groupId2List.Count.ToString() + " Item.", Severity.Verbose);
                return;
            }
            ArrayList _namesAL = NamesListFromIntListGet();
            ArrayList _reorderedAL = UIUtils.EZListReorderDialog("List Reorder", _namesAL, 0, 200);
            // A null result is treated as a cancel and leaves the group unchanged.
            if (_reorderedAL != null)
            {
                // The dialog returns names only, so the ids are rebuilt from the new name order.
                resultGrp.groupId2List = IntListFromNamesListGet(_reorderedAL);
                UIItemsChangedUpdate();
            }
        }

        /// <summary>
        /// Example: the group [4,9,4] shows as ["A","B","A"]; the reordered list ["A","A","B"]
        /// matches the first "A" at index 0 (id 4, then cleared), the second "A" at index 2 (id 4),
        /// and "B" at index 1 (id 9), giving [4,4,9]. A name with no remaining match adds 0.
        /// </summary>
        private List<int> IntListFromNamesListGet(ArrayList namesAL)
        {
            List<int> resultList = new List<int>();
            // Names are matched against the group's own entries, each taken once, so ids that are
            // not in the source list and ids that share a name keep their values.
            ArrayList _groupNamesAL = NamesListFromIntListGet();
            for (int i = 0; i < namesAL.Count; i++)
            {
                string _idName = (string)namesAL[i];
                int _idx = this.ArrayListOfStringsFindString(_groupNamesAL, _idName);
                if (_idx == -1)
                    resultList.Add(0);
                else
                {
                    resultList.Add(this.resultGrp.groupId2List[_idx]);
                    _groupNamesAL[_idx] = null;
                }
            }
            return resultList;
        }
        /// <summary>
        /// Linear scan returning the first index whose entry equals findString by ordinal string
        /// equality, or -1 if none does; entries cleared to null never match a non-null name.
        /// </summary>
        private int ArrayListOfStringsFindString(ArrayList anAL, string findString)
        {
            int _findIdx = -1;
            for (int i = 0; i < anAL.Count; i++)
            {
                if ((string)anAL[i] == findString)
                {
                    _findIdx = i;
                    break;
                }
            }
            return _findIdx;
        }

        #endregion UICode

        #region Source List Info
        /// <summary>
        /// The text is trimmed and parsed on every edit. A valid integer is stored at once, while
        /// invalid text leaves the last valid value in place and shows an error.
        /// </summary>
        private void tbSourceId_TextChanged(object sender, EventArgs e)
        {
            int val = 0;
            if (Int32.TryParse(tbSourceId.Text.Trim(),out val))
                this.resultGrp.SourceListId2 = val;
            else
                StatusMessageSet("Source Id not a valid integer.",Severity.Error);
        }

        private void tbSourceName_TextChanged(object sender, EventArgs e)
        {
            this.resultGrp.SourceListName = tbSourceName.Text;
        }

        /// <summary>
        /// Runs on every close, whatever the dialog result; when the text is not a valid integer,
        /// the id is reset to 0 rather than keeping an earlier value that the box no longer shows.
        /// </summary>
        private void IntGroupEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            int val = 0;
            if (!Int32.TryParse(tbSourceId.Text.Trim(), out val))
                this.resultGrp.SourceListId2 = 0;
        }
       
        #endregion Source List Info

        #region Form code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose; the base class then
            // releases the form itself.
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
            panel1 = new Panel();
            label4 = new Label();
            tbSourceName = new TextBox();
            label3 = new Label();
            tbSourceId = new TextBox();
            label2 = new Label();
            tbId = new TextBox();
            groupBoxItems = new GroupBox();
            btReorder = new Button();
            btRemoveAll = new Button();
            tbItemDesc = new TextBox();
            btItemsRemove = new Button();
            btItemsAdd = new Button();
            label1 = new Label();
            tbName = new TextBox();
            panel1.SuspendLayout();
            groupBoxItems.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(label4);
            panel1.Controls.Add(tbSourceName);
            panel1.Controls.Add(label3);
            panel1.Controls.Add(tbSourceId);
            panel1.Controls.Add(label2);
            panel1.Controls.Add(tbId);
            panel1.Controls.Add(groupBoxItems);
            panel1.Controls.Add(label1);
            panel1.Controls.Add(tbName);
            panel1.Location = new Point(4, 24);
            panel1.Name = "panel1";
            panel1.Size = new Size(377, 338);
            panel1.TabIndex = 1;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(1, 283);
            label4.Name = "label4";
            label4.Size = new Size(70, 13);
            label4.TabIndex = 8;
            label4.Text = "Source Name";
            // 
            // tbSourceName
            // 
            tbSourceName.Location = new Point(77, 280);
            tbSourceName.Name = "tbSourceName";
            tbSourceName.Size = new Size(281, 21);
            tbSourceName.TabIndex = 7;
            tbSourceName.TextChanged += tbSourceName_TextChanged;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(54, 310);
            label3.Name = "label3";
            label3.Size = new Size(17, 13);
            label3.TabIndex = 6;
            label3.Text = "Id";
            // 
            // tbSourceId
            // 
            tbSourceId.Location = new Point(77, 307);
            tbSourceId.Name = "tbSourceId";
            tbSourceId.Size = new Size(98, 21);
            tbSourceId.TabIndex = 5;
            tbSourceId.TextChanged += tbSourceId_TextChanged;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(54, 40);
            label2.Name = "label2";
            label2.Size = new Size(17, 13);
            label2.TabIndex = 4;
            label2.Text = "Id";
            // 
            // tbId
            // 
            tbId.Location = new Point(77, 37);
            tbId.Name = "tbId";
            tbId.ReadOnly = true;
            tbId.Size = new Size(98, 21);
            tbId.TabIndex = 3;
            // 
            // groupBoxItems
            // 
            groupBoxItems.Controls.Add(btReorder);
            groupBoxItems.Controls.Add(btRemoveAll);
            groupBoxItems.Controls.Add(tbItemDesc);
            groupBoxItems.Controls.Add(btItemsRemove);
            groupBoxItems.Controls.Add(btItemsAdd);
            groupBoxItems.Location = new Point(5, 64);
            groupBoxItems.Name = "groupBoxItems";
            groupBoxItems.Size = new Size(356, 207);
            groupBoxItems.TabIndex = 2;
            groupBoxItems.TabStop = false;
            groupBoxItems.Text = "Items in Group (Id, Name)";
            // 
            // btReorder
            // 
            btReorder.Image = Properties.Resources.UpDownArrows;
            btReorder.ImageAlign = ContentAlignment.MiddleLeft;
            btReorder.Location = new Point(270, 20);
            btReorder.Name = "btReorder";
            btReorder.Size = new Size(76, 23);
            btReorder.TabIndex = 4;
            btReorder.Text = "Reorder";
            btReorder.TextAlign = ContentAlignment.MiddleRight;
            btReorder.UseVisualStyleBackColor = true;
            btReorder.Click += btReorder_Click;
            // 
            // btRemoveAll
            // 
            btRemoveAll.Image = Properties.Resources.DeleteBlack16;
            btRemoveAll.ImageAlign = ContentAlignment.MiddleLeft;
            btRemoveAll.Location = new Point(176, 20);
            btRemoveAll.Name = "btRemoveAll";
            btRemoveAll.Size = new Size(85, 23);
            btRemoveAll.TabIndex = 3;
            btRemoveAll.Text = "Remove All";
            btRemoveAll.TextAlign = ContentAlignment.MiddleRight;
            btRemoveAll.UseVisualStyleBackColor = true;
            btRemoveAll.Click += btRemoveAll_Click;
            // 
            // tbItemDesc
            // 
            tbItemDesc.Location = new Point(12, 49);
            tbItemDesc.Multiline = true;
            tbItemDesc.Name = "tbItemDesc";
            tbItemDesc.ReadOnly = true;
            tbItemDesc.ScrollBars = ScrollBars.Vertical;
            tbItemDesc.Size = new Size(334, 148);
            tbItemDesc.TabIndex = 2;
            // 
            // btItemsRemove
            // 
            btItemsRemove.Image = Properties.Resources.DeleteRed;
            btItemsRemove.ImageAlign = ContentAlignment.MiddleLeft;
            btItemsRemove.Location = new Point(94, 20);
            btItemsRemove.Name = "btItemsRemove";
            btItemsRemove.Size = new Size(76, 23);
            btItemsRemove.TabIndex = 1;
            btItemsRemove.Text = "Remove";
            btItemsRemove.TextAlign = ContentAlignment.MiddleRight;
            btItemsRemove.UseVisualStyleBackColor = true;
            btItemsRemove.Click += btItemsRemove_Click;
            // 
            // btItemsAdd
            // 
            btItemsAdd.Image = Properties.Resources.NumberedListEdit16;
            btItemsAdd.ImageAlign = ContentAlignment.MiddleLeft;
            btItemsAdd.Location = new Point(12, 20);
            btItemsAdd.Name = "btItemsAdd";
            btItemsAdd.Size = new Size(76, 23);
            btItemsAdd.TabIndex = 0;
            btItemsAdd.Text = "Add";
            btItemsAdd.UseVisualStyleBackColor = true;
            btItemsAdd.Click += btItemsAdd_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(5, 13);
            label1.Name = "label1";
            label1.Size = new Size(66, 13);
            label1.TabIndex = 1;
            label1.Text = "Group Name";
            // 
            // tbName
            // 
            tbName.Location = new Point(77, 10);
            tbName.Name = "tbName";
            tbName.Size = new Size(281, 21);
            tbName.TabIndex = 0;
            tbName.TextChanged += tbName_TextChanged;
            // 
            // IntGroupEditor
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(385, 407);
            Controls.Add(panel1);
            Description = "Input Values. Then Press OK. ";
            DescriptionVisible = true;
            Name = "IntGroupEditor";
            Text = "Group Editor";
            Title = "Group Editor";
            FormClosing += IntGroupEditor_FormClosing;
            Controls.SetChildIndex(panel1, 0);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            groupBoxItems.ResumeLayout(false);
            groupBoxItems.PerformLayout();
            ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #endregion Form code
    }
}
