/*
 * Collects an ad hoc command string and a destination client, then passes both to whatever send
 * callback the owner assigned; the dialog itself never transmits anything. The owner supplies the
 * client list through ClientRemoteListSet, which fills the picker, and picking an entry stores
 * that client's Id2 as the target. Each send is pushed to the front of a recall history that the
 * forward and reverse buttons cycle through. Refresh and close are reported back through
 * owner-assigned callbacks, and IsModal switches the button layout between modal and modeless use.
 * Hidden encrypt and decrypt buttons transform the command text with a password shared by all
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Windows.Forms;

using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.UILib
{
    /// <summary>
    /// Summary description for IPCSendMessageDialog.
    /// </summary>
    public partial class IPCSendMessageDialog : OKCancelDialog
    {

        /// <summary>
        /// Invoked on Send with the Id2 of the picked client (0 until one is picked) and the
        /// trimmed command; when no handler is assigned, the Send button does nothing, not even the
        /// missing-command check.
        /// </summary>
        public delegate void SendMsgCallbackHandler(int aRemoteClientId, string msg);
        private SendMsgCallbackHandler theSendMsgCallbackHandler = null;

        public SendMsgCallbackHandler TheSendMsgCallbackHandler
        {
            get { return theSendMsgCallbackHandler; }
            set { theSendMsgCallbackHandler = value; }
        }

        /// <summary>
        /// Called with no arguments by the refresh button; the dialog does not rebuild its picker
        /// itself, so a new list only appears when ClientRemoteListSet is called again.
        /// </summary>
        public delegate void RefreshCallbackHandler();
        private RefreshCallbackHandler theRefreshCallbackHandler = null;
        public RefreshCallbackHandler TheRefreshCallbackHandler
        {
            get { return theRefreshCallbackHandler; }
            set { theRefreshCallbackHandler = value; }
        }

        /// <summary>
        /// Raised from FormClosing only when the dialog is modeless, so a modal caller is never
        /// notified this way.
        /// </summary>
        public delegate void CloseRequestCallbackHandler();
        private CloseRequestCallbackHandler theCloseRequestCallbackHandler = null;
        public CloseRequestCallbackHandler TheCloseRequestCallbackHandler
        {
            get { return theCloseRequestCallbackHandler; }
            set { theCloseRequestCallbackHandler = value; }
        }




        #region Properties

        private bool isModal = true;
        public bool IsModal
        {
            get { return isModal; }
            // The setter reapplies the button layout at once, so the mode can be changed after
            // construction.
            set
            {
                isModal = value;
                ModalSetup();
            }
        }

        public string TitleBarText
        {
            get { return titleBarText; }
            set
            {
                titleBarText = value;
                this.Text = titleBarText;
            }
        }
        private string titleBarText = "IPC - Send Adhoc Command";

        private int selectedClient;
        /// <summary>
        /// Values past the last picker entry fall back to 0. Assigning SelectedIndex raises
        /// SelectedIndexChanged, which also updates the target client id. With an empty picker the
        /// fallback index 0 is out of range for the combo box, so a client list must be loaded
        /// first.
        /// </summary>
        public int SelectedClient
        {
            get { return selectedClient; }
            set
            {
                selectedClient = value;
                if (selectedClient > comboBoxClientPicker.Items.Count - 1)
                {
                    selectedClient = 0;
                }
                comboBoxClientPicker.SelectedIndex = selectedClient;
            }
        }
        private List<IPCClient> ipcClientRemoteList;
        /// <summary>
        /// Id2 of the picked client, handed to the send callback; stays 0 until a selection is
        /// made.
        /// </summary>
        private int remoteClientId;
        #endregion Properties

        private string messageString = "";
        // save recent OutgoingMessages
        List<string> recallList = new List<string>();

        /// <summary>
        /// Command strings offered by the command picker button, loaded once in the constructor.
        /// </summary>
        ArrayList itemsAl = new ArrayList();

        public IPCSendMessageDialog()
        {
            InitializeComponent();

            // The designer places panel1 on the form directly; moving it into the base class work
            // area and filling it puts the controls inside the dialog frame.
            panelWorkArea.Controls.Add(panel1);
            panel1.Dock = DockStyle.Fill;

            this.Description = "Pick a Remote Client, enter a Command, then click Send.";

            this.Title = "IPC - Send Adhoc Command - "+SSUtils.AppProductName;

            tbCommand.Text = "RunScript 0";


            itemsAl = IPCComms.IPCCommandStringsGet();

            // encryption/decryption not currently supported 
            this.toolStripBtEncrypt.Visible = false;
            this.toolStripBtDecrypt.Visible = false;
            // Lays the base dialog out again after the two buttons are hidden.
            this.RePerformLayout();
            }
        public void ClientRemoteListSet(List<IPCClient> aIPCClientList)
        {
            // A null list is replaced with an empty one, so later Count checks never meet null.
            if (aIPCClientList != null)
            {
                ipcClientRemoteList = aIPCClientList;
            }
            else
            {
                ipcClientRemoteList = new List<IPCClient>();
            }
            ComboBoxClientsAddRange();



        }
        private void ComboBoxClientsAddRange()
        {
            // An empty list returns early without clearing, so the picker keeps any previous
            // names. Otherwise names are copied in list order, so picker index i always matches
            // ipcClientRemoteList[i], which SelectedIndexChanged relies on.
            if (ipcClientRemoteList.Count > 0)
            {
                comboBoxClientPicker.Items.Clear();
                string[] arr = new string[ipcClientRemoteList.Count];
                int i = 0;
                for (i = 0; i < arr.Length; i++)
                {
                    arr[i] = ipcClientRemoteList[i].Name;
                }
                comboBoxClientPicker.Items.AddRange(arr);
                // Selecting index 0 raises SelectedIndexChanged, making the first client the
                // target without user action.
                comboBoxClientPicker.SelectedIndex = 0;
            }
        }


        private void ModalSetup()
        {
            // Modeless: shown in the taskbar, button 2 hidden, button 1 relabelled Close. Modal:
            // both buttons shown and button 1 reads OK.
            ShowInTaskbar = !isModal;
            if (!isModal)
            {
                SetButtonVisibility(BUTTONCODE_CANCEL, false);
                SetButtonVisibility(BUTTONCODE_OK, true);

                SetButtonText(BUTTONCODE_OK, "Close");

                return;
            }

            SetButtonVisibility(BUTTONCODE_CANCEL, true);
            SetButtonVisibility(BUTTONCODE_OK, true);

            SetButtonText(BUTTONCODE_OK, "OK");
        }


        //region Base class hooks

        public override void OkCanelDlgButtonOKAction()
        {
            // Only the modeless dialog closes itself here; in modal mode this override takes no
            // action.
            if (!isModal)
            {
                Close();
            }
        }

        private string cmdMissingMsg = "Command is missing. Enter a command.";
        private void comboBoxClientPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            int idx = comboBoxClientPicker.SelectedIndex;
            // Skips the lookup until a client list has been loaded.
            if (ipcClientRemoteList.Count != 0)
            {

                remoteClientId = ipcClientRemoteList[idx].Id2;

                selectedClient = idx;
            }
        }

        private void IPCSendMessageDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isModal)
            {
                if (theCloseRequestCallbackHandler != null)
                {
                    theCloseRequestCallbackHandler();
                }
            }
        }

        /// <summary>
        /// recallPtr is the index of the next entry to show, and the direction is applied after
        /// display. Example: with ["c","b","a"] after sending "c", recallPtr is 1; forward shows
        /// "b" and moves to 2, then "a" and 3, then wraps to 0 and shows "c".
        /// </summary>
        int recallPtr = 0;
        int recallPtrDirection = 1;
        private void RecallListGetNext()
        {
            if (recallList.Count == 0)
            {
                StatusMessageSet("Recall list is empty.");
                return;
            }

            // Wrapping is done before reading, so a pointer that ran off either end is corrected.
            // Reverse at 0 shows entry 0 and moves to -1; the next reverse press wraps to the last
            // entry.
            if (recallPtr > recallList.Count -1)
            {
                recallPtr = 0;
            }
            if (recallPtr < 0)
            {
                recallPtr = recallList.Count - 1;
            }

            tbCommand.Text = recallList[recallPtr];
            recallPtr += recallPtrDirection;
        }

        private void toolStripBtSend_Click(object sender, EventArgs e)
        {
            if (theSendMsgCallbackHandler != null)
            {
                // Text is trimmed before the empty check, so a command of only spaces counts as
                // missing.
                messageString = tbCommand.Text.Trim();
                if (string.IsNullOrEmpty(messageString))
                {
                    StatusMessageSet(cmdMissingMsg); // return if no command to send
                    return;
                }

                // The newest command goes to index 0 and the pointer to 1, so the first forward
                // recall brings back the command sent before it.
                recallList.Insert(0, messageString);
                recallPtr = 1;

                // The callback runs before de-duplication; if it throws, the new entry stays in
                // the list alongside any older copy.
                theSendMsgCallbackHandler(remoteClientId, messageString);

                // remove duplicates from recall list (but keep most recent)
                for (int i = recallList.Count - 1; i > -1; i--)
                {
                    // Walking from the end lets RemoveAt run without shifting indices not yet
                    // visited; index 0 is spared, so only older copies go. Example: ["b","a"],
                    // send "a" gives ["a","b","a"], then ["a","b"].
                    if ((recallList[i] == messageString) & (i != 0))
                    {
                        recallList.RemoveAt(i);
                    }
                }
            }
        }

        private void toolStripbtRecallFwd_Click(object sender, EventArgs e)
        {
            // The direction is set before each recall, so the pointer step after display follows
            // the button just pressed.
            recallPtrDirection = 1;
            RecallListGetNext();
        }

        private void toolStripBtRecallRev_Click(object sender, EventArgs e)
        {
            recallPtrDirection = -1;
            RecallListGetNext();
        }

        private void toolStripBtEmptyRecall_Click(object sender, EventArgs e)
        {
            // recallPtr is left unchanged; RecallListGetNext wraps it back into range once entries
            // exist again.
            recallList.Clear();
            StatusMessageSet("Recall list emptied.");
        }

        private void toolStripBtCmdSel_Click(object sender, EventArgs e)
        {
            // The result is an index into itemsAl; -1 is treated as no choice and leaves the
            // command text unchanged.
            int idx = UIUtils.EZListBoxDialog(
                "IPC Command Picker",
                itemsAl,
                0,
                400);
            if (idx != -1)
            {
                tbCommand.Text = (string)itemsAl[idx];
            }

        }

        private void toolStripBtRefresh_Click(object sender, EventArgs e)
        {
            if (theRefreshCallbackHandler != null)
            {
                theRefreshCallbackHandler();
            }
        }

        private void toolStripBtPaste_Click(object sender, EventArgs e)
        {
            // Standard TextBox clipboard operations on the command box.
            tbCommand.Paste();
        }

        private void toolStripBtCopy_Click(object sender, EventArgs e)
        {
            tbCommand.Copy();
        }

        /// <summary>
        /// Static, so one password and one EcdcUtil are shared by every instance of the dialog.
        /// </summary>
        private static EcdcUtil ecdcUtilObj = null;
        private static string ipcPassword = "";
        public static string IpcPassword
        {
            get { return IPCSendMessageDialog.ipcPassword; }
            set
            {
                // A new EcdcUtil is built only when the value is non-empty and differs from the
                // previous one; assigning an empty value keeps the existing EcdcUtil.
                string prevPw = IPCSendMessageDialog.ipcPassword;

                IPCSendMessageDialog.ipcPassword = value;
                if (!string.IsNullOrEmpty(IPCSendMessageDialog.ipcPassword))
                {
                    if (prevPw != IPCSendMessageDialog.ipcPassword)
                    {
                        ecdcUtilObj = new EcdcUtil(IPCSendMessageDialog.ipcPassword);
                    }
                }
            }
        }

        string noPwMsg = "No IPC encryption password available.";
        string ecdcString = "";
        /// <summary>
        /// Also stores the trimmed command in ecdcString, which the encrypt and decrypt handlers
        /// read, so it must run before them. It builds the EcdcUtil lazily when a password exists
        /// but none was built yet.
        /// </summary>
        private bool IsEncReady()
        {
            ecdcString = tbCommand.Text.Trim();
            if (string.IsNullOrEmpty(ecdcString))
            {
                StatusMessageSet(cmdMissingMsg, Severity.ERROR);
                return false;
            }

            if (string.IsNullOrEmpty(IpcPassword))
            {
                StatusMessageSet(noPwMsg, Severity.ERROR);
                return false;
            }
            if (ecdcUtilObj == null)
            {
                ecdcUtilObj = new EcdcUtil(IpcPassword);
            }

            return true;
        }
        private void toolStripBtEncrypt_Click(object sender, EventArgs e)
        {
            string resultStr = "";
            if (IsEncReady())
            {
                // An empty result is treated as failure and the command box keeps its text;
                // decryption follows the same rule.
                resultStr = ecdcUtilObj.Ec(ecdcString);
                if (string.IsNullOrEmpty(resultStr))
                {
                    StatusMessageSet("Encrypt failed.",Severity.ERROR);
                    return;
                }

                tbCommand.Text = resultStr;

            }
        }

        private void toolStripBtDecrypt_Click(object sender, EventArgs e)
        {
            string resultStr = "";
            if (IsEncReady())
            {
                resultStr = ecdcUtilObj.Dc(ecdcString);
                if (string.IsNullOrEmpty(resultStr))
                {
                    StatusMessageSet("Decrypt failed.", Severity.ERROR);
                    return;
                }

                tbCommand.Text = resultStr;

            }
        }
    }
}
