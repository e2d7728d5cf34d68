/*
 * Builds an IPC cue list from caller-supplied items and scripts and exports it as an XML file. The
 * caller fills ItemsList, ScriptsList and their parallel duration and filename lists, and sets
 * SourceId and SourcePath. The caller must then call Initialize, because aIPCCueList is created
 * only there and the add, name and export code all use it. Cues are added either through
 * multi-selection dialogs or, from code, through SelectionsAddToCuelist. Export asks for a file
 * through a save dialog and keeps the chosen folder in a static path that later dialogs reuse.
 */
using Sollemex.Utils;
using Sollemex.UtilsBase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Sollemex.UILib
{
	public partial class IPCCueListCreator:OKCancelDialog
	{
		/// <summary>
		/// These codes select what SelectionsAddToCuelist adds; any other value adds nothing.
		/// </summary>
		public const int CuesListSelectCode_Items = 0;
		public const int CuesListSelectCode_Scripts = 1;
		public const int CuesListSelectCode_All = 2;
		/// <summary>
		/// ctr counts Initialize calls and is appended to the default list name.
		/// </summary>
		private int ctr;
		//Caller sets the following.
		public System.Collections.ArrayList ItemsList;
		public System.Collections.ArrayList ScriptsList;
		/// <summary>
		/// ItemsListFilenames and DurationsItemsList are read at the same index as ItemsList, so
		/// each needs at least as many entries.
		/// </summary>
		public List<string> ItemsListFilenames;
		public List<int> DurationsItemsList;
		public List<int> DurationsScriptsList;

		public string[] ItemsNamesArr;
		public string[] ScriptsNamesArr;

		IPCCueList aIPCCueList;
		public IPCCueList ResultCueList { get { return aIPCCueList; } }
		string cueListName = "CueList";
		public string CueListName
		{
			get { return cueListName; }
			set
			{
				cueListName = value;
				// Setting "Mass" stores "Mass-CueList", and Initialize's first call then names the
				// list "Mass-CueList1".
				cueListName += "-CueList";
			}
		}
		/// <summary>
		/// The path is static, so it is shared by every instance of this dialog.
		/// </summary>
		static string cueListDocsPath = "";
		public string CueListDocsPath
		{
			// An empty path falls back to SSUtils.appUserDocsPath the first time it is read.
			get { if (String.IsNullOrEmpty(cueListDocsPath))
				{
					cueListDocsPath = SSUtils.appUserDocsPath;
				}
				return cueListDocsPath;
			}
			set { cueListDocsPath = value; }
		}
		string exportFilename = "";
		private int sourceId;
		string sourcePath = "";
		public int SourceId
		{
			get { return sourceId; }
			set { sourceId = value; }
		}
		public string SourcePath
		{
			get { return sourcePath; }
			set { sourcePath = value; }
		}
		public string ExportFilename {
			get { return exportFilename; }
			set { exportFilename = value;  }
		}

		public IPCCueListCreator()
		{
			InitializeComponent();
			panelWorkArea.Controls.Add(panel1);
			Description = "Add Cues, then Export List to a File.";
			SetButtonVisibility(OKCancelDialog.BUTTONCODE_OK, false);
			SetButtonVisibility(OKCancelDialog.BUTTONCODE_CANCEL, true);
			SetButtonText(OKCancelDialog.BUTTONCODE_CANCEL, "Close");
			RePerformLayout();
		}

		private void btAddItemCues_Click(object sender, EventArgs e)
		{
			int[] selects = UIUtils.EZMultiSelectionDialog(ItemsList, "Select Items", SelectionMode.MultiExtended);
			ItemSelectsAdd(selects);
			// The code reads selects.Length, so it relies on the dialog returning an array, even
			// when nothing is chosen.
			if (selects.Length != 0) { 
				StatusMessageSet("Cues added: " + selects.Length, Severity.INFO_QUIET, false); 
			}
		}
		public void ItemsAddAllToCuelist()
		{
			// The array has one slot per entry in ItemsList and is filled by FillIntArraySeries
			// starting from 0, then used as the selection.
			int[] selects = new int[ItemsList.Count];
			SSUtils.FillIntArraySeries(selects, 0);
			ItemSelectsAdd(selects);
		}
		private void ItemSelectsAdd(int[] selects)
		{
			if (selects.Length != 0)
			{
				IPCCue aIPCCue;
				IIdentify aIdentify;
				foreach (int i in selects)
				{
					// Every entry in the list must implement IIdentify, or this cast throws.
					// Keywords default to the name, and both Id2 and TargetId take the source's
					// Id2.
					aIdentify = (IIdentify)ItemsList[i];
					aIPCCue = new IPCCue();
					aIPCCue.Name = aIdentify.Name;
					aIPCCue.Keywords = aIPCCue.Name;
					aIPCCue.Id2 = aIdentify.Id2;
					aIPCCue.TargetId = aIdentify.Id2;
					aIPCCue.TargetType = IPCCue.TYPE_ITEM;
					aIPCCue.DurationMls = DurationsItemsList[i];
					aIPCCue.TargetFilename = ItemsListFilenames[i];
					aIPCCueList.Cues.Add(aIPCCue);
				}
			}
		}

		private void btAddScriptCues_Click(object sender, EventArgs e)
		{
			int[] selects = UIUtils.EZMultiSelectionDialog(ScriptsList, "Select Scripts", SelectionMode.MultiExtended);
			ScriptsSelectsAdd(selects);
			if (selects.Length != 0)
			{
				StatusMessageSet("Cues added: " + selects.Length, Severity.INFO_QUIET, false);
			}
		}
		private void ScriptsSelectsAdd(int[] selects)
		{
			if (selects.Length != 0)
			{
				IPCCue aIPCCue;
				IIdentify aIdentify;
				foreach (int i in selects)
				{
					// Same as the item case but reading ScriptsList and DurationsScriptsList;
					// script cues get no target filename.
					aIdentify = (IIdentify)ScriptsList[i];
					aIPCCue = new IPCCue();
					aIPCCue.Name = aIdentify.Name;
					aIPCCue.Keywords = aIPCCue.Name;
					aIPCCue.Id2 = aIdentify.Id2;
					aIPCCue.TargetId = aIdentify.Id2;
					aIPCCue.TargetType = IPCCue.TYPE_SCRIPT;
					aIPCCue.DurationMls = DurationsScriptsList[i];
					aIPCCueList.Cues.Add(aIPCCue);
				}
			}
		}
		public void ScriptsAddAllToCuelist()
		{
			int[] selects = new int[ScriptsList.Count];
			SSUtils.FillIntArraySeries(selects, 0);
			ScriptsSelectsAdd(selects);
		}
		public void SelectionsAddToCuelist(int selectionsCode)
		{
			switch (selectionsCode) {
				case IPCCueListCreator.CuesListSelectCode_Items:
					ItemsAddAllToCuelist();
					break;
				case IPCCueListCreator.CuesListSelectCode_Scripts:
					ScriptsAddAllToCuelist();
					break;
				case IPCCueListCreator.CuesListSelectCode_All:
					ItemsAddAllToCuelist();
					ScriptsAddAllToCuelist();
					break;
				default:
					break;
				}
		}

		private void btClearAllCues_Click(object sender, EventArgs e)
		{
			Initialize();
		}
		public void Initialize()
		{
			// ctr is incremented before use, so the first list is numbered 1.
			ctr++;
			// Any cues in the previous list are replaced, and SourceId and SourcePath are copied
			// now, so set them before this call.
			aIPCCueList = new IPCCueList();
			aIPCCueList.SourceId = SourceId;
			aIPCCueList.SourcePath = SourcePath;
			string listName = cueListName + ctr;
			// This assignment raises tbName_TextChanged, which stores the text as the list's name.
			tbName.Text = listName;
		}

		private void btExport_Click(object sender, EventArgs e)
		{
			ExportCueList();
		}
		private void ExportCueList()
		{
			string statusText = "";
			FileDialogParms dp = GetCueListPortDialogParms();
			string filePath = null;
			string defaultFilename = this.aIPCCueList.Name;
			defaultFilename = SSUtils.FileNameMakeValidChars(defaultFilename);
			// The default file is the list name, made valid for a filename, with ".xml" added, in
			// the current docs folder.
			defaultFilename = this.CueListDocsPath + "\\" + defaultFilename + ".xml";
			dp.FileName = defaultFilename;
			string mode = "Save As ";
			dp.OverwritePrompt = true;
			dp.ForceDialog = true;
			dp.Title = "Export CueList " + mode + dp.Title;
			if (UIUtils.EZSaveFileDialog(dp) == DialogResult.OK)
			{
				filePath = dp.FileName;
			}
			// filePath stays null when the dialog is cancelled, so nothing is written.
			if (filePath != null)
			{
				Type type = typeof(IPCCueList);
				bool result = SSUtils.SerializeToXMLFile(this.aIPCCueList, type, filePath);
				if (result == true)
				{
					// After a successful write, the file's folder becomes the static docs path for
					// later exports.
					this.exportFilename = filePath;
					string docsNewPath = Path.GetDirectoryName(filePath);
					this.CueListDocsPath = docsNewPath;
					statusText = " CueList Export succeeded.";
					StatusMessageSet(statusText, Severity.INFO_QUIET, false);
				}
				else
				{
					statusText = " CueList Export failed.";
					StatusMessageSet(statusText, Severity.WARNING, false);
				}
			}
		}
		public string CueListSerializeToXML()
		{
			Type type = typeof(IPCCueList);
			string rtn = SSUtils.XMLStringGetFromObject(this.aIPCCueList, type);
			return rtn;
		}
		private FileDialogParms GetCueListPortDialogParms()
		{
			FileDialogParms dp = new FileDialogParms();
			string initialPath = this.CueListDocsPath;
			dp.FileName = "";
			dp.InitialDirectory = initialPath;
			dp.Title = "CueList (.XML)";
			dp.AddFilter("CueList (*.xml)|*.xml");
			dp.BuildFilter();
			return dp;
		}

		private void tbName_TextChanged(object sender, EventArgs e)
		{ 
			aIPCCueList.Name = tbName.Text;
		}

		private void btViewCueList_Click(object sender, EventArgs e)
		{

			TextEditor te = new TextEditor();
			te.AppendPgmFooter = false;
			// The viewer shows the list's DescriptionGet text read-only; the editor is disposed
			// once it is closed.
			te.TextBoxText = this.aIPCCueList.DescriptionGet();
			te.FileName = "Remote Comms Cue List";
			te.ReadOnly = true;
			te.ShowDialog();
			te.Dispose();
		}
	}
}
