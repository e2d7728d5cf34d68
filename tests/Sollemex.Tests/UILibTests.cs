/*
 * Drives WinForms dialogs from xUnit: UILibDrive runs each test body on its own STA thread, finds
 * controls by name, clicks buttons and tool strip items, and answers modal dialogs from a timer
 * that ticks inside the dialog's own message loop. The dialog tests build an editor, show it, set
 * control values, open its child dialogs through Modal, and then read its result objects and
 * status label. The style tests run without an STA thread and check defaults, cloning, lookup by
 * Id2 and the text summaries of the style classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sollemex.UILib;
using Sollemex.Utils;
using Xunit;

namespace Sollemex.Tests
{
    /// <summary>Drives WinForms dialogs on an STA thread; modal ones through a timer in their own loop.</summary>
    internal static class UILibDrive
    {
        /// <summary>
        /// The body runs on a new STA thread, which WinForms controls and the clipboard need. Any
        /// exception, including a failed assertion, is caught there and rethrown on the test thread
        /// through ExceptionDispatchInfo, which keeps its original stack trace. A body still
        /// running after 60 seconds fails the test.
        /// </summary>
        public static void Sta(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() => { try { body(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(60000), "UI test timed out");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Controls.Find with true searches all nested containers; the first match is returned, and
        /// a control of another type throws at the cast.
        /// </summary>
        public static T Ctl<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, "control " + name);
            return (T)found[0];
        }

        public static void Click(Control root, string name) { Ctl<Button>(root, name).PerformClick(); }

        /// <summary>
        /// Walks the control tree in order and clicks the item as soon as a ToolStrip holding it is
        /// found. Before recursing into a child it asks ToolFind whether that subtree holds the
        /// item, so the recursion never enters a branch whose failing assertion would end the
        /// search early. The assertion at the end is reached only when no ToolStrip at any depth
        /// has an item with that name.
        /// </summary>
        public static void Tool(Control root, string itemName)
        {
            foreach (Control c in root.Controls)
            {
                ToolStrip ts = c as ToolStrip;
                if (ts != null && ts.Items[itemName] != null) { ts.Items[itemName].PerformClick(); return; }
                if (c.HasChildren && ToolFind(c, itemName)) { Tool(c, itemName); return; }
            }
            Assert.True(false, "tool item " + itemName);
        }

        static bool ToolFind(Control root, string itemName)
        {
            foreach (Control c in root.Controls)
            {
                ToolStrip ts = c as ToolStrip;
                if ((ts != null && ts.Items[itemName] != null) || (c.HasChildren && ToolFind(c, itemName))) return true;
            }
            return false;
        }

        /// <summary>
        /// Every dialog tested here reports its outcome through a label named lbStatusMessage,
        /// which the tests compare with exact text.
        /// </summary>
        public static string Status(Form f) { return Ctl<Label>(f, "lbStatusMessage").Text; }

        /// <summary>Runs trigger; the modal form it opens is handed to drive (which must close it).</summary>
        public static void Modal(Action trigger, Action<Form> drive)
        {
            Exception error = null;
            Form driven = null;
            int ticks = 0;
            // A WinForms timer ticks on this thread only while messages are pumped, so its ticks
            // arrive inside the nested loop that ShowDialog in trigger starts.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form modal = null;
                // When several modal forms are visible, the last one in OpenForms is taken.
                foreach (Form f in Application.OpenForms) if (f.Visible && f.Modal) modal = f;
                // Ticks are counted only while a modal form is shown and the first is skipped, so
                // drive runs on the second such tick, about 100 ms after the dialog appears.
                if (modal == null || ++ticks < 2) return;
                // drive is called once per Modal call; if it throws, the error is kept and the
                // dialog is cancelled so that trigger can return.
                if (driven == null)
                {
                    driven = modal;
                    try { drive(modal); }
                    catch (Exception ex) { error = ex; modal.DialogResult = DialogResult.Cancel; }
                }
                else if (modal == driven && ticks > 40)
                {
                    // If the same dialog is still open more than 40 counted ticks later, about 2
                    // seconds, it is cancelled and reported, keeping an earlier error from drive
                    // if there was one.
                    error = error ?? new Exception("modal dialog " + modal.Text + " did not close");
                    modal.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            // trigger blocks until the dialog closes; only after that is the timer stopped and any
            // stored error rethrown.
            trigger();
            timer.Stop();
            timer.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            // A trigger that returns without ever showing a modal form fails here.
            Assert.True(driven != null, "no modal dialog opened");
        }

        public static void Ok(Form f) { Click(f, "btOK"); }
    }

    /// <summary>
    /// Each test runs in Sta, shows its form with Show so the test can keep working on it, and
    /// answers the child dialogs through Modal.
    /// </summary>
    public class UILibDialogTests
    {
        /// <summary>
        /// Fills a file dialog: every editable ComboBox directly on the form, except those whose
        /// type name starts with Dir, gets the path, and then the form's AcceptButton is clicked.
        /// Only the form's own Controls are searched, not nested ones.
        /// </summary>
        static void FileAccept(Form f, string path)
        {
            foreach (Control c in f.Controls)
            {
                ComboBox cb = c as ComboBox;
                if (cb != null && cb.DropDownStyle != ComboBoxStyle.DropDownList && !(c.GetType().Name.StartsWith("Dir"))) cb.Text = path;
            }
            ((Button)f.AcceptButton).PerformClick();
        }

        static ListBox List(Form f) { return UILibDrive.Ctl<ListBox>(f, "listBox"); }

        /// <summary>
        /// Each call makes a new empty folder under the temp path and returns a name inside it
        /// without creating the file, so saves and exports never meet an older file.
        /// </summary>
        static string TempPath(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "uilibtests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // colours, style, size and format; preview; Save to File writes the image and shows its path
        [Fact]
        public void GradientImageCreatorPreviewsAndSaves()
        {
            UILibDrive.Sta(() =>
            {
                using (GradientImageCreator g = new GradientImageCreator())
                {
                    g.Show();
                    g.Color1 = Color.Red;
                    g.Color2 = Color.Blue;
                    UILibDrive.Modal(() => UILibDrive.Click(g, "btImageSize"), f =>
                    {
                        UILibDrive.Ctl<NumericUpDown>(f, "nudWidth").Value = 40;
                        UILibDrive.Ctl<NumericUpDown>(f, "nudHeight").Value = 30;
                        UILibDrive.Ok(f);
                    });
                    // OutImageSize changes only after OK in the size dialog, and the preview below
                    // is drawn at this size.
                    Assert.Equal(new Size(40, 30), g.OutImageSize);
                    UILibDrive.Ctl<ComboBox>(g, "comboBoxGradientStyle").SelectedIndex = 1;   // Vertical
                    Bitmap preview = (Bitmap)UILibDrive.Ctl<Panel>(g, "panelSample").BackgroundImage;
                    Assert.Equal(new Size(40, 30), preview.Size);
                    // R above 200 at the top row and B above 200 at the bottom row, both at column
                    // 20, show the red-to-blue vertical gradient without pinning exact pixel
                    // values.
                    Assert.True(preview.GetPixel(20, 0).R > 200 && preview.GetPixel(20, 29).B > 200);
                    UILibDrive.Ctl<ComboBox>(g, "comboBoxImgFormat").SelectedIndex = 1;       // bmp

                    string path = TempPath("grad.bmp");
                    // FileAccept types the path into the save dialog and accepts it; the form then
                    // shows the path and a saved status, and the BMP is read back at the same
                    // size.
                    UILibDrive.Modal(() => UILibDrive.Click(g, "btFileSave"), f => FileAccept(f, path));
                    Assert.Equal(path, UILibDrive.Ctl<TextBox>(g, "tbFileSaveName").Text);
                    Assert.Equal("Image file Saved.", UILibDrive.Status(g));
                    using (Bitmap saved = new Bitmap(path))
                    {
                        Assert.Equal(new Size(40, 30), saved.Size);
                        Assert.True(saved.GetPixel(20, 29).B > 200);
                    }
                }
            });
        }

        // GradientImageCreator: a zero size is refused, cancelled dialogs change nothing
        [Fact]
        public void GradientImageCreatorRefusesZeroSizeAndCancel()
        {
            UILibDrive.Sta(() =>
            {
                using (GradientImageCreator g = new GradientImageCreator())
                {
                    g.Show();
                    UILibDrive.Modal(() => UILibDrive.Click(g, "btImageSize"), f =>
                    {
                        UILibDrive.Ctl<NumericUpDown>(f, "nudWidth").Value = 0;
                        UILibDrive.Ok(f);
                    });
                    // A zero width gives an error status and keeps the default size of 400×300.
                    Assert.Equal("Error: Zero(0) value not allowed.", UILibDrive.Status(g));
                    Assert.Equal(new Size(400, 300), g.OutImageSize);
                    // Cancel in the size dialog leaves the size as it was.
                    UILibDrive.Modal(() => UILibDrive.Click(g, "btImageSize"), f => UILibDrive.Click(f, "btCancel"));
                    Assert.Equal(new Size(400, 300), g.OutImageSize);
                    // Setting DialogResult to Cancel closes the save dialog; the form reports the
                    // cancel and leaves the file name box empty.
                    UILibDrive.Modal(() => UILibDrive.Click(g, "btFileSave"), f => f.DialogResult = DialogResult.Cancel);
                    Assert.Equal("Save Canceled.", UILibDrive.Status(g));
                    Assert.Equal("", UILibDrive.Ctl<TextBox>(g, "tbFileSaveName").Text);
                }
            });
        }

        static List<IPCClient> Clients()
        {
            // The Id2 values 11 and 22 differ from the list positions, so the tests can tell
            // whether an index or an Id2 was stored.
            return new List<IPCClient> { new IPCClient { Name = "Stage", Id2 = 11 }, new IPCClient { Name = "Booth", Id2 = 22 } };
        }

        // edit a cue; ResultIPCCue holds the edit
        [Fact]
        public void IPCCueEditorEditsCue()
        {
            UILibDrive.Sta(() =>
            {
                // The editor takes the cue as Intro with target 5; ResultIPCCue carries the edits
                // while the cue passed in keeps its name, as the last assertion checks.
                IPCCue cue = new IPCCue { Name = "Intro", TargetId = 5 };
                using (IPCCueEditor ed = new IPCCueEditor(cue, Clients()))
                {
                    ed.KeywordsVisible = true;
                    ed.Show();
                    UILibDrive.Ctl<TextBox>(ed, "tbName").Text = "Opening";
                    UILibDrive.Ctl<TextBox>(ed, "tbTargetId").Text = "42";
                    UILibDrive.Ctl<TextBox>(ed, "tbTargetFname").Text = "intro.wav";
                    // Choosing TYPE_SCRIPT hides the target file box, yet the file name typed
                    // before still reaches the result.
                    UILibDrive.Ctl<ComboBox>(ed, "comboBoxTargetType").SelectedIndex = IPCCue.TYPE_SCRIPT;
                    Assert.False(UILibDrive.Ctl<TextBox>(ed, "tbTargetFname").Visible);
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btClientOverrideSet"), f =>
                    {
                        // Picking index 1 in the client list stores Booth's Id2 22 as
                        // ClientTargetId and shows its name.
                        List(f).SelectedIndex = 1;
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal("Booth", UILibDrive.Ctl<TextBox>(ed, "tbClientOverride").Text);
                    // This button copies the current name, Opening, into Keywords.
                    UILibDrive.Click(ed, "btKeywordFromName");

                    IPCCue r = ed.ResultIPCCue;
                    Assert.Equal("Opening", r.Name);
                    Assert.Equal(42, r.TargetId);
                    Assert.Equal("intro.wav", r.TargetFilename);
                    Assert.Equal(IPCCue.TYPE_SCRIPT, r.TargetType);
                    Assert.Equal(22, r.ClientTargetId);
                    Assert.Equal("Opening", r.Keywords);
                    Assert.Equal("Intro", cue.Name);
                }
            });
        }

        // IPCCueEditor: bad target id, unknown client, cleared override, cancelled pick
        [Fact]
        public void IPCCueEditorErrorPaths()
        {
            UILibDrive.Sta(() =>
            {
                IPCCue cue = new IPCCue { TargetId = 7, ClientTargetId = 99 };
                using (IPCCueEditor ed = new IPCCueEditor(cue, Clients()))
                {
                    ed.Show();
                    // ClientTargetId 99 matches no client in Clients(), so the override box shows
                    // the not-found text as soon as the form is shown.
                    Assert.Equal("***Error: IPC Client Id not found.", UILibDrive.Ctl<TextBox>(ed, "tbClientOverride").Text);
                    // Text that does not parse as an integer sets the status and leaves TargetId
                    // at its last good value, 7.
                    UILibDrive.Ctl<TextBox>(ed, "tbTargetId").Text = "x7";
                    Assert.Equal("Target Id not a valid integer.", UILibDrive.Status(ed));
                    Assert.Equal(7, ed.ResultIPCCue.TargetId);
                    // Cancel in the client picker keeps 99, while Clear sets 0 and shows None.
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btClientOverrideSet"), f => UILibDrive.Click(f, "btCancel"));
                    Assert.Equal(99, ed.ResultIPCCue.ClientTargetId);
                    UILibDrive.Click(ed, "btClientOverrideClear");
                    Assert.Equal(0, ed.ResultIPCCue.ClientTargetId);
                    Assert.Equal("None.", UILibDrive.Ctl<TextBox>(ed, "tbClientOverride").Text);
                }
            });
        }

        static IPCCueListCreator CueListCreator()
        {
            // Items, filenames and durations are parallel lists matched by index, as are scripts
            // and their durations, and Initialize runs after all of them are set; adding item
            // index 1 gives a cue named Song B with b.wav and 2000 ms.
            IPCCueListCreator c = new IPCCueListCreator();
            c.ItemsList = new ArrayList { new NameId2Pair("Song A", 101), new NameId2Pair("Song B", 102) };
            c.ItemsListFilenames = new List<string> { "a.wav", "b.wav" };
            c.DurationsItemsList = new List<int> { 1000, 2000 };
            c.ScriptsList = new ArrayList { new NameId2Pair("Show", 201) };
            c.DurationsScriptsList = new List<int> { 5000 };
            c.CueListName = "Test";
            c.Initialize();
            return c;
        }

        // add item and script cues, view the list, export it as XML
        [Fact]
        public void IPCCueListCreatorAddsViewsExports()
        {
            UILibDrive.Sta(() =>
            {
                using (IPCCueListCreator c = CueListCreator())
                {
                    // The export folder starts as the new temp folder; after the export it is
                    // replaced by the folder of the chosen file, as checked below.
                    c.CueListDocsPath = Path.GetDirectoryName(TempPath("x"));
                    c.Show();
                    UILibDrive.Modal(() => UILibDrive.Click(c, "btAddItemCues"), f =>
                    {
                        // SetSelected(1, true) picks only the second item, so one cue is added.
                        List(f).SetSelected(1, true);
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal("Cues added: 1", UILibDrive.Status(c));
                    // Scripts are added by a direct call with no dialog driver, and the single
                    // script becomes the second cue.
                    c.SelectionsAddToCuelist(IPCCueListCreator.CuesListSelectCode_Scripts);
                    List<IPCCue> cues = c.ResultCueList.Cues;
                    Assert.Equal(2, cues.Count);
                    Assert.Equal("Song B", cues[0].Name);
                    Assert.Equal(IPCCue.TYPE_ITEM, cues[0].TargetType);
                    Assert.Equal("b.wav", cues[0].TargetFilename);
                    Assert.Equal(2000, cues[0].DurationMls);
                    Assert.Equal(IPCCue.TYPE_SCRIPT, cues[1].TargetType);
                    Assert.Equal(201, cues[1].TargetId);
                    // The list name is the CueListName set in CueListCreator with a -CueList1
                    // suffix.
                    Assert.Equal("Test-CueList1", c.ResultCueList.Name);

                    string viewed = null;
                    UILibDrive.Modal(() => UILibDrive.Click(c, "btViewCueList"), f =>
                    {
                        viewed = UILibDrive.Ctl<TextBox>(f, "textBox").Text;
                        // The viewer is closed with Close rather than OK, and its text must equal
                        // DescriptionGet of the result list.
                        f.Close();
                    });
                    Assert.Equal(c.ResultCueList.DescriptionGet(), viewed);

                    string path = TempPath("cues.xml");
                    UILibDrive.Modal(() => UILibDrive.Click(c, "btExport"), f => FileAccept(f, path));
                    Assert.Equal(path, c.ExportFilename);
                    Assert.Equal(Path.GetDirectoryName(path), c.CueListDocsPath);
                    string xml = File.ReadAllText(path);
                    Assert.Contains("Song B", xml);
                    // CueListSerializeToXML returns the XML as a string, which also holds the
                    // script cue Show.
                    Assert.Contains("Show", c.CueListSerializeToXML());
                }
            });
        }

        // clients, command picker, send, recall, copy / paste, modal and modeless buttons
        [Fact]
        public void IPCSendMessageDialogSendsAndRecalls()
        {
            UILibDrive.Sta(() =>
            {
                using (IPCSendMessageDialog d = new IPCSendMessageDialog())
                {
                    List<string> sent = new List<string>();
                    // The callback records client Id2 and message; SelectedClient 1 is Booth, so
                    // each entry begins with 22.
                    d.TheSendMsgCallbackHandler = (id, msg) => sent.Add(id + ":" + msg);
                    d.ClientRemoteListSet(Clients());
                    d.Show();
                    d.SelectedClient = 1;
                    TextBox tb = UILibDrive.Ctl<TextBox>(d, "tbCommand");
                    tb.Text = "";
                    // The command picker is a tool strip button, reached through Tool; choosing
                    // entry 0 writes RunScript 0 into the empty command box.
                    UILibDrive.Modal(() => UILibDrive.Tool(d, "toolStripBtCmdSel"), f =>
                    {
                        List(f).SelectedIndex = 0;
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal("RunScript 0", tb.Text);
                    UILibDrive.Tool(d, "toolStripBtSend");
                    tb.Text = "Stop";
                    UILibDrive.Tool(d, "toolStripBtSend");
                    Assert.Equal(new[] { "22:RunScript 0", "22:Stop" }, sent);
                    // The recall list keeps sent commands in send order, and stepping forward from
                    // the start returns RunScript 0 and then Stop.
                    UILibDrive.Tool(d, "toolStripbtRecallFwd");
                    Assert.Equal("RunScript 0", tb.Text);
                    UILibDrive.Tool(d, "toolStripbtRecallFwd");
                    Assert.Equal("Stop", tb.Text);

                    tb.SelectAll();
                    // Copy and paste go through the clipboard, which needs the STA thread that Sta
                    // provides.
                    UILibDrive.Tool(d, "toolStripBtCopy");
                    tb.Text = "";
                    UILibDrive.Tool(d, "toolStripBtPaste");
                    Assert.Equal("Stop", tb.Text);

                    bool closeRequested = false;
                    d.TheCloseRequestCallbackHandler = () => closeRequested = true;
                    // With IsModal false the OK button reads Close, Cancel is hidden, and OK calls
                    // TheCloseRequestCallbackHandler.
                    d.IsModal = false;
                    Assert.Equal("Close", UILibDrive.Ctl<Button>(d, "btOK").Text);
                    Assert.False(UILibDrive.Ctl<Button>(d, "btCancel").Visible);
                    UILibDrive.Ok(d);
                    Assert.True(closeRequested);
                }
            });
        }

        // IPCSendMessageDialog: a blank command is refused, the recall list empties, modal mode keeps OK
        [Fact]
        public void IPCSendMessageDialogRefusesBlankCommand()
        {
            UILibDrive.Sta(() =>
            {
                using (IPCSendMessageDialog d = new IPCSendMessageDialog())
                {
                    int sends = 0;
                    d.TheSendMsgCallbackHandler = (id, msg) => sends++;
                    // A null client list is accepted.
                    d.ClientRemoteListSet(null);
                    d.Show();
                    // A command of only spaces counts as missing, so it gives no send callback and
                    // only a status message.
                    UILibDrive.Ctl<TextBox>(d, "tbCommand").Text = "   ";
                    UILibDrive.Tool(d, "toolStripBtSend");
                    Assert.Equal(0, sends);
                    Assert.Equal("Command is missing. Enter a command.", UILibDrive.Status(d));
                    // After the recall list is emptied, stepping back reports it as empty.
                    UILibDrive.Tool(d, "toolStripBtEmptyRecall");
                    UILibDrive.Tool(d, "toolStripBtRecallRev");
                    Assert.Equal("Recall list is empty.", UILibDrive.Status(d));
                    // Switching back to modal mode restores the OK caption, and the form stays
                    // visible after OK here, as the last assertion expects.
                    d.IsModal = true;
                    Assert.Equal("OK", UILibDrive.Ctl<Button>(d, "btOK").Text);
                    UILibDrive.Ok(d);
                    Assert.True(d.Visible);
                }
            });
        }

        static IntGroupEditor GroupEditor()
        {
            ArrayList names = new ArrayList { "Alpha", "Beta", "Gamma" };
            // Three names with the parallel ids 10, 20 and 30; the group starts empty, as the
            // first add shows.
            return new IntGroupEditor(null, names, new List<int> { 10, 20, 30 });
        }

        // add, reorder, remove, remove all
        [Fact]
        public void IntGroupEditorEditsGroup()
        {
            UILibDrive.Sta(() =>
            {
                using (IntGroupEditor ed = GroupEditor())
                {
                    ed.Show();
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btItemsAdd"), f =>
                    {
                        // Selecting indexes 0 and 2 adds ids 10 and 30 in list order, and the
                        // description box lists each one as id, tab, name.
                        List(f).SetSelected(0, true);
                        List(f).SetSelected(2, true);
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal(new List<int> { 10, 30 }, ed.ResultGroup.groupId2List);
                    Assert.Contains("30\tGamma", UILibDrive.Ctl<TextBox>(ed, "tbItemDesc").Text);

                    // An id that the source list lacks keeps its value through a reorder.
                    ed.ResultGroup.groupId2List.Add(99);
                    // Moving index 1 up turns 10, 30, 99 into 30, 10, 99.
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btReorder"), f =>
                    {
                        List(f).SelectedIndex = 1;
                        foreach (Control c in f.Controls)
                            if (c is ToolStrip) ((ToolStrip)c).Items["btUp"].PerformClick();
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal(new List<int> { 30, 10, 99 }, ed.ResultGroup.groupId2List);

                    // The remove dialog lists the group as it now stands, so index 0 is 30, which
                    // leaves 10 and 99.
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btItemsRemove"), f =>
                    {
                        List(f).SetSelected(0, true);
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal(new List<int> { 10, 99 }, ed.ResultGroup.groupId2List);
                    Assert.Equal("1 Item(s) removed.", UILibDrive.Status(ed));

                    // Remove All opens no dialog and empties the group at once.
                    UILibDrive.Click(ed, "btRemoveAll");
                    Assert.Empty(ed.ResultGroup.groupId2List);
                    Assert.Equal("All items removed.", UILibDrive.Status(ed));
                }
            });
        }

        // IntGroupEditor: duplicates warned unless allowed; one item cannot be reordered
        [Fact]
        public void IntGroupEditorWarnsDuplicates()
        {
            UILibDrive.Sta(() =>
            {
                using (IntGroupEditor ed = GroupEditor())
                {
                    ed.Show();
                    // Adding Beta twice gives 20 twice; the duplicates are kept and only flagged
                    // in the status text, which begins with a space.
                    for (int i = 0; i < 2; i++)
                        UILibDrive.Modal(() => UILibDrive.Click(ed, "btItemsAdd"), f =>
                        {
                            List(f).SetSelected(1, true);
                            UILibDrive.Ok(f);
                        });
                    Assert.Equal(new List<int> { 20, 20 }, ed.ResultGroup.groupId2List);
                    Assert.Equal(" Duplicate Item(s) detected. Remove Duplicates.", UILibDrive.Status(ed));
                    UILibDrive.Click(ed, "btRemoveAll");
                    // Reorder is clicked directly, not through Modal, because with no items no
                    // dialog opens and only the status reports it.
                    UILibDrive.Click(ed, "btReorder");
                    Assert.Equal("Cannot reorder 0 Item.", UILibDrive.Status(ed));
                }
            });
        }

        // one or two coloured lines, auto-sized, Close
        [Fact]
        public void MessageBoxExtShowsLinesAndCloses()
        {
            UILibDrive.Sta(() =>
            {
                MessageBoxExt m = new MessageBoxExt("Notice", null);
                m.LineText1 = "Short";
                m.LineText2 = "A much longer second line of text";
                m.LineTextForeColor = Color.Yellow;
                m.LineTextBackColor = Color.Navy;
                // Initialize is called after the lines and colours are set and before Show.
                m.Initialize();
                m.Show();
                int oneLineHeight;
                // ResizeAuto fits the form to its text: wider than the long second line, and
                // shorter once the second line is empty.
                m.ResizeAuto();
                int width = m.Width;
                Label l2 = UILibDrive.Ctl<Label>(m, "lbLine2");
                Assert.True(width > TextRenderer.MeasureText(l2.Text, l2.Font).Width);
                Assert.Equal(Color.Yellow, l2.ForeColor);
                Assert.Equal(Color.Navy, l2.BackColor);
                Assert.False(m.DescriptionVisible);
                int twoLineHeight = m.Height;
                m.LineText2 = "";
                m.ResizeAuto();
                oneLineHeight = m.Height;
                Assert.True(oneLineHeight < twoLineHeight);
                // ColorSchemeReverse swaps the line colours, so the fore colour becomes the former
                // back colour, Navy.
                m.ColorSchemeReverse();
                Assert.Equal(Color.Navy, l2.ForeColor);
                // Shown modeless, the button reads Close, and OK leaves the form closed or
                // disposed.
                Assert.Equal("Close", UILibDrive.Ctl<Button>(m, "btOK").Text);
                UILibDrive.Ok(m);
                Assert.True(m.IsDisposed || !m.Visible);
                DialogResult result = DialogResult.None;
                // A second box opened with ShowDialog is answered by Ok through Modal and returns
                // OK.
                UILibDrive.Modal(() => result = new MessageBoxExt("Notice", null).ShowDialog(), UILibDrive.Ok);
                Assert.Equal(DialogResult.OK, result);   // shown modally, OK ends it with OK
            });
        }

        // name, target window, shortcut, select-item mode; ResultCommandKey
        [Fact]
        public void PowerKeyEditorEditsPowerKey()
        {
            UILibDrive.Sta(() =>
            {
                // With null the editor starts from a new power key.
                using (PowerKeyEditor ed = new PowerKeyEditor(null))
                {
                    ed.ScriptsAL = new ArrayList { new NameId2Pair("Opening", 555) };
                    ed.Show();
                    UILibDrive.Ctl<TextBox>(ed, "tbDescription").Text = "Go";
                    // The shortcut dialog is a ShortcutKeyEditor, and setting its
                    // ResultShortcutKey before OK is how the test chooses Ctrl+F5.
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btEditShortcut"), f =>
                    {
                        ((ShortcutKeyEditor)f).ResultShortcutKey.Key = Keys.Control | Keys.F5;
                        UILibDrive.Ok(f);
                    });
                    CommandKey k = ed.ResultCommandKey;
                    Assert.Equal(Keys.Control | Keys.F5, k.Shortcut.Key);
                    // ParmString holds the shortcut in SendKeys notation, ^ for Control and {F5}
                    // for the key, and ParmString3 takes the description.
                    Assert.Equal("^{F5}", k.ParmString);
                    Assert.Equal(k.Shortcut.ToString(), UILibDrive.Ctl<TextBox>(ed, "tbShortcutKey").Text);
                    Assert.Equal("Go", k.ParmString3);

                    // The assertions below read k, taken before these edits, so they rely on
                    // ResultCommandKey returning the object the editor keeps changing.
                    UILibDrive.Ctl<ComboBox>(ed, "comboBoxTargetWindow").SelectedIndex = 1;
                    // Select-item mode shows its panel and disables the shortcut button, and the
                    // key's shortcut becomes the reserved select-item key, as checked below.
                    UILibDrive.Ctl<CheckBox>(ed, "cbIsSelItemType").Checked = true;
                    Assert.True(UILibDrive.Ctl<Panel>(ed, "panelIsSelItemType").Visible);
                    Assert.False(UILibDrive.Ctl<Button>(ed, "btEditShortcut").Enabled);
                    // Picking script 0 stores its Id2 555 as ItemId and builds ParmString3 and
                    // Name from the script name, with Name adding #555.
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btSelectItem"), f =>
                    {
                        List(f).SelectedIndex = 0;
                        UILibDrive.Ok(f);
                    });
                    Assert.Equal(1, k.ParmInt);
                    Assert.True(k.IsSelectItemType);
                    Assert.Equal(555, k.ItemId);
                    Assert.Equal(CommandKey.PowerKeySelectItemShortcutKeyGet().Key, k.Shortcut.Key);
                    Assert.Equal("Select (Opening)", k.ParmString3);
                    Assert.Equal("Select (Opening) #555", k.Name);
                    // The id box shows the Id2 that SSUtils.Id2FromString derives from
                    // ParmString3, through the SSUtilsId wrapper.
                    Assert.Equal(SSUtilsId("Select (Opening)").ToString(), UILibDrive.Ctl<TextBox>(ed, "tbId").Text);
                }
            });
        }

        static int SSUtilsId(string s) { return Sollemex.UtilsBase.SSUtils.Id2FromString(s); }

        // PowerKeyEditor: the reserved select-item shortcut is refused; the parameter box keeps to its range
        [Fact]
        public void PowerKeyEditorRefusesReservedShortcut()
        {
            UILibDrive.Sta(() =>
            {
                // The editor starts from an existing key whose shortcut is F2.
                CommandKey start = CommandKey.PowerKeyCreate();
                start.Shortcut = new ShortcutKey(Keys.F2);
                using (PowerKeyEditor ed = new PowerKeyEditor(start))
                {
                    ed.Show();
                    // Choosing the select-item key as a normal shortcut is refused with a status
                    // message, and F2 is kept.
                    UILibDrive.Modal(() => UILibDrive.Click(ed, "btEditShortcut"), f =>
                    {
                        ((ShortcutKeyEditor)f).ResultShortcutKey.Key = CommandKey.PowerKeySelectItemShortcutKeyGet().Key;
                        UILibDrive.Ok(f);
                    });
                    Assert.StartsWith("Reserved Shortcut.", UILibDrive.Status(ed));
                    Assert.Equal(Keys.F2, ed.ResultCommandKey.Shortcut.Key);

                    // The range control's low bound is 0: 77 reaches ItemId as typed, while -5
                    // falls below it and leaves 77.
                    TextBoxIntRangeControl range = UILibDrive.Ctl<TextBoxIntRangeControl>(ed, "textBoxIntRangeControl1");
                    Assert.Equal(0, range.IntegerRange.Low);
                    TextBox box = UILibDrive.Ctl<TextBox>(range, "textBox");
                    box.Text = "77";
                    Assert.Equal(77, ed.ResultCommandKey.ItemId);
                    box.Text = "-5";
                    Assert.Equal(77, ed.ResultCommandKey.ItemId);
                }
            });
        }
    }

    public class UILibStyleTests
    {
        // defaults, clone with a new Id2, finds by id, DescriptionGet / SummaryGet
        [Fact]
        public void StylesCloneFindAndDescribe()
        {
            TextScreen3 ts = new TextScreen3();
            Assert.Equal(2, ts.BgndRenderAttrs.RenderStyle);
            Assert.Equal(Color.DodgerBlue, ts.TextRenderAttrs.TriColorsObj.Color1);
            // Clone gives a new Id2 and its own colour objects, so changing Color1 on the copy
            // leaves the original DodgerBlue.
            TextScreen3 copy = (TextScreen3)ts.Clone();
            Assert.NotEqual(ts.Id2, copy.Id2);
            copy.TextRenderAttrs.TriColorsObj.Color1 = Color.Gold;
            Assert.Equal(Color.DodgerBlue, ts.TextRenderAttrs.TriColorsObj.Color1);
            List<TextScreen3> list = new List<TextScreen3> { ts, copy };
            // FindById, FindIndexById and FindNameById all match on Id2.
            Assert.Same(copy, TextScreen3.FindById(copy.Id2, list));
            Assert.Equal(1, TextScreen3.FindIndexById(copy.Id2, list));
            Assert.Equal(ts.Name, TextScreen3.FindNameById(ts.Id2, list));
            ts.UseDropShadow = true;
            string desc = ts.DescriptionGet();
            // The expected font text uses the default font's family name, so only the size 36 and
            // Bold style are fixed here.
            string font = ts.TextFont.FontFamily.Name + ", 36pt, Bold";
            Assert.Contains("Font: " + font, desc);
            Assert.Contains("Render Style: Radial Gradient", desc);
            Assert.Contains("Shadow Type: Single", desc);
            // NameAutoGen joins the font text with the text fill description.
            Assert.Equal(font + ", Text: Solid Color", ts.NameAutoGen());

            Marquee2Style ms = Marquee2Style.DefaultStyle();
            Assert.Equal(1, ms.NumberOfLines);
            Assert.Equal(Color.White, ms.LineStyles[0].LineRenderAttrs.TriColorsObj.Color1);
            Marquee2Style mcopy = (Marquee2Style)ms.Clone();
            Assert.NotEqual(ms.Id2, mcopy.Id2);
            // Clone also copies each line style, so the copy owns separate LineStyles entries.
            Assert.NotSame(ms.LineStyles[0], mcopy.LineStyles[0]);
            Assert.Same(mcopy, Marquee2Style.FindStyleById2(mcopy.Id2, new List<Marquee2Style> { ms, mcopy }));
            string summary = Marquee2Style.SummaryGet(ms).ToString();
            Assert.Contains("Name: Default Style", summary);
            // Replace turns a decimal comma into a point, so the check passes under cultures that
            // format 0.5 as 0,5.
            Assert.Contains("Opacity: 0.5", summary.Replace(',', '.'));

            TriColors tc = new TriColors();
            TriColors tcopy = (TriColors)tc.Clone();
            Assert.NotEqual(tc.Id2, tcopy.Id2);
            Assert.Contains("Color1: Red", tc.DescriptionGet());
            // ColorNamesGet(2) joins the first two colour names with a comma and a space.
            Assert.Equal("Red, Green", tc.ColorNamesGet(2));
        }

        // finds: id 0 and unknown ids
        [Fact]
        public void StyleFindsMissAndDefault()
        {
            List<TextScreen3> list = new List<TextScreen3> { new TextScreen3() };
            // FindNameById names id 0 Default. even though no entry has it, so FindById returns
            // null for 0; an unknown id gives the not-found text, -1 from FindIndexById and null
            // from FindStyleById2, even for an empty list.
            Assert.Equal("Default.", TextScreen3.FindNameById(0, list));
            Assert.Equal("Theme Id not found.", TextScreen3.FindNameById(-3, list));
            Assert.Equal("Theme Id not found.", TextScreen3.FindNameById(5, new List<TextScreen3>()));
            Assert.Null(TextScreen3.FindById(0, list));
            Assert.Equal(-1, TextScreen3.FindIndexById(-3, list));
            Assert.Null(Marquee2Style.FindStyleById2(-3, new List<Marquee2Style> { new Marquee2Style() }));
        }
    }
}
