/*
 * Edits one IPC cue in a dialog by working on a copy of the given cue, or a new cue when none is
 * given. Each control's change handler writes its value into that copy at once, so ResultIPCCue
 * always holds the current edits. The constructor fills the controls from the copy, then sets
 * which controls are visible and shows the client override. The override is stored as a client Id2
 * in ClientTargetId, where 0 means none, and is shown by looking that Id up in the remote client
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Sollemex.UILib;
using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.UILib
{
	public partial class IPCCueEditor:OKCancelDialog
	{
		public IPCCue ResultIPCCue { get { return aIPCCue; } }
		IPCCue aIPCCue;
		string[] remoteClientsNames;
		bool keywordsVisible = false;
		List<IPCClient> remoteClients;
		public Boolean KeywordsVisible { get { return keywordsVisible; }
			set { keywordsVisible = value; KeywordsVisibleSetup(); } }
		public IPCCueEditor(IPCCue aIPCCueIn, List<IPCClient> remoteClientsIn)
		{
			InitializeComponent();
			panelWorkArea.Controls.Add(panel1);
			if (aIPCCueIn != null)
			{
				// The copy takes the input's Id2 again after cloning.
				aIPCCue = (IPCCue)aIPCCueIn.Clone();
				aIPCCue.Id2 = aIPCCueIn.Id2;
			}
			else { 
				aIPCCue = new IPCCue();
			}
			remoteClients = remoteClientsIn;
			tbName.Text = aIPCCue.Name;
			tbTargetId.Text = aIPCCue.TargetId.ToString();
			tbTargetFname.Text = aIPCCue.TargetFilename;
			comboBoxTargetType.Items.Clear();
			comboBoxTargetType.Items.AddRange(IPCCue.TypeNames);
			// TargetType is used directly as the combo index, so it must lie within
			// IPCCue.TypeNames.
			comboBoxTargetType.SelectedIndex = aIPCCue.TargetType;
			UIClientOverrideSet();
			UITargetFnameSet();
			tbKeywords.Text = aIPCCue.Keywords;
			// Keyword controls start hidden because keywordsVisible is false; a caller shows them
			// by setting KeywordsVisible.
			KeywordsVisibleSetup();
			RePerformLayout();
		}
		/// <summary>
		/// Find the array index of the client having the specified Id.
		/// </summary>
		/// <param name="clientId"></param>
		/// <returns>Index of the found client or the value -1 if client not found.</returns>
		private int ClientIndexFind(int clientId)
		{
			return IPCClient.FindIndexInListById(remoteClients, clientId);
		}

		private void KeywordsVisibleSetup()
		{
			lbKeyword.Visible = KeywordsVisible;
			tbKeywords.Visible = KeywordsVisible;
			btKeywordFromName.Visible = KeywordsVisible;
		}
		/// <summary>
		/// Returns null for null input, otherwise at most the first length characters: ("Sanctus",
		/// 3) gives "San" and ("Amen", 10) gives "Amen".
		/// </summary>
		public static string Truncate(string value, int length)
		{
			return value?.Substring(0, Math.Min(value.Length, length));
		}

		private void tbName_TextChanged(object sender, EventArgs e)
		{
			aIPCCue.Name = tbName.Text;
		}

		private void tbTargetId_TextChanged(object sender, EventArgs e)
		{
			int targetId;
			// The text is trimmed before parsing, so " 42 " sets both TargetId and Id2 to 42. On a
			// parse failure, including empty text, the cue keeps its last valid values and only
			// the status line changes.
			if (Int32.TryParse(tbTargetId.Text.Trim(), out targetId))
			{
				aIPCCue.TargetId = targetId;
				aIPCCue.Id2 = targetId;
			}
			else
			{
				StatusMessageSet("Target Id not a valid integer.", Severity.ERROR);
			}
		}

		private void comboBoxTargetType_SelectedIndexChanged(object sender, EventArgs e)
		{
			aIPCCue.TargetType = comboBoxTargetType.SelectedIndex;
			UITargetFnameSet();
		}

		private void UITargetFnameSet()
		{
			bool visibility = true;
			// Only script targets hide the filename field.
			if (aIPCCue.TargetType == IPCCue.TYPE_SCRIPT)
			{
				visibility = false;
			}
			lbTargetFname.Visible = visibility;
			tbTargetFname.Visible = visibility;
		}

		private void UIClientOverrideSet()
		{
			if (aIPCCue.ClientTargetId == 0)
			{
				tbClientOverride.Text = "None.";
				return;
			}
			string clientOvr = "";
			// A nonzero Id that is not in the list shows error text in the box, and the stored Id
			// is kept.
			IPCClient ic = IPCClient.FindInListById(remoteClients, aIPCCue.ClientTargetId);
			if (ic != null)
			{
				clientOvr = ic.Name;
			}
			else
			{
				clientOvr="***Error: IPC Client Id not found.";
			}
			tbClientOverride.Text = clientOvr;
		}

		private void tbKeywords_TextChanged(object sender, EventArgs e)
		{
			aIPCCue.Keywords = tbKeywords.Text;
		}

		private void btKeywordFromName_Click(object sender, EventArgs e)
		{
			tbKeywords.Text = aIPCCue.Name;
		}

		private void btClientOverrideClear_Click(object sender, EventArgs e)
		{
			aIPCCue.ClientTargetId = 0;
			UIClientOverrideSet();
		}

		private void btClientOverrideSet_Click(object sender, EventArgs e)
		{
			ArrayList clientsAL = SSUtils.GetArrayListFromGenericList<IPCClient>(this.remoteClients);
			// The returned index is used directly on remoteClients, so the dialog list must keep
			// the same order; -1 means nothing was picked.
			int selected = UIUtils.EZListBoxDialog("Pick a Remote Client",clientsAL);
			if (selected != -1)
			{
				IPCClient client = remoteClients[selected];
				// Stores the client's Id2, which UIClientOverrideSet looks up by Id.
				aIPCCue.ClientTargetId = client.Id2;
			}
			UIClientOverrideSet();
		}

		private void tbTargetFname_TextChanged(object sender, EventArgs e)
		{
			aIPCCue.TargetFilename = tbTargetFname.Text;
		}
	}
}
