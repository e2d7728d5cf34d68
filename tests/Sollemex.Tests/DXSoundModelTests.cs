/*
 * Holds the helpers shared by both sound test classes and the model tests themselves. Start
 * creates the sound manager once and installs a silent NAudio message handler. Wav writes silent
 * PCM files into a temp folder. Get reads private fields, and Boxes answers modal message boxes
 * from a WinForms timer. The model tests cover effect lists applied to and read back from a
 * DirectSound buffer; find, lookup, cloning, id refresh and migration of sound lists; sound items,
 * markers and play lists; the sound-file dialog; and the background duration scan.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using NAudio.Wave;
using Sollemex.DXSound;
using Sollemex.DXSoundBase;
using Sollemex.Utils;
using Sollemex.UtilsBase;
using Xunit;
using static Sollemex.Tests.DXSoundModelKit;

namespace Sollemex.Tests
{
    // Shared by DXSoundModelTests and DXSoundEditorTests: the sound system on the stand-in,
    // WAV files, private members and the message boxes the code opens.
    static class DXSoundModelKit
    {
        /// <summary>
        /// Serialises Start so that two test classes starting at once cannot both create a manager.
        /// </summary>
        static readonly object startLock = new object();
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "DXSoundModelTests");

        public static void Start()
        {
            lock (startLock)
            {
                Directory.CreateDirectory(Dir);
                // applicationDevices is the sign that a manager was already built. The new
                // instance is not kept; only the static state its constructor leaves behind is
                // used.
                if (SoundDXManager.applicationDevices == null)
                    new SoundDXManager(new Control());
                // A no-op handler, so NAudio messages raised during the tests need no UI.
                if (NAudioManager.MessageUICallbackHandler == null)
                    NAudioManager.MessageUICallbackHandler = (msg, sev, log) => { };
            }
        }

        // A silent PCM WAV of that length.
        public static string Wav(string name, int ms, int rate = 8000)
        {
            // Each call with the same name overwrites the earlier file.
            string path = Path.Combine(Dir, name + ".wav");
            NAudio.Wave.WaveFormat fmt = new NAudio.Wave.WaveFormat(rate, 16, 1);
            using (WaveFileWriter w = new WaveFileWriter(path, fmt))
            {
                // 16-bit mono makes AverageBytesPerSecond twice the rate. For example, 8000 Hz and
                // 1500 ms give 16000 * 1500 / 1000 = 24000 bytes. Multiplying before dividing
                // keeps whole milliseconds exact, but at 8000 Hz values above about 134217 ms
                // overflow int.
                byte[] data = new byte[fmt.AverageBytesPerSecond * ms / 1000];
                w.Write(data, 0, data.Length);
            }
            return path;
        }

        public static T Get<T>(object obj, string name)
        {
            // Looks up the field only on the object's runtime type. A private field declared on a
            // base class is not found, and the cast then fails with a NullReferenceException.
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        // Runs act and answers each message box it opens (Mono's MessageBoxForm) with answer; returns their texts.
        public static List<string> Boxes(DialogResult answer, Action act)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread through the message loop. A modal message
            // box runs its own loop, so the tick still fires while act is blocked inside
            // MessageBox.Show.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 20 };
            t.Tick += (s, e) =>
            {
                // Forms that need Invoke belong to another thread and are skipped. Setting
                // DialogResult on a modal form closes it, and its text is recorded in the order
                // the boxes were found.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired).ToList())
                {
                    texts.Add(Get<string>(f, "msgbox_text"));
                    f.DialogResult = answer;
                }
            };
            t.Start();
            try { act(); }
            finally { t.Dispose(); }
            return texts;
        }
    }

    // Effects on a buffer, sound lists, items, markers, play lists, durations and the sound-file dialog.
    [Collection("DXSound")]
    public class DXSoundModelTests
    {
        public DXSoundModelTests()
        {
            Start();
        }

        /// <summary>
        /// Sets the name before the file, so the explicit name is not replaced by one derived from
        /// the file.
        /// </summary>
        static SoundItem Item(string name, string file = "", string description = "")
        {
            SoundItem si = new SoundItem();
            si.Name = name;
            si.SoundFile = file;
            si.Description = description;
            return si;
        }

        /// <summary>
        /// Flattens the generic value slots every SiEffect stores, so effects of any type can be
        /// compared element by element.
        /// </summary>
        static float[] Slots(SiEffect e)
        {
            return new[] { e.FltValue1, e.FltValue2, e.FltValue3, e.FltValue4, e.FltValue5, e.FltValue6, e.IntValue1, e.Phase1, e.Waveform1 };
        }

        [Fact]
        public void SiEffects_ItemsListIsAppliedByTheDXBuffer_AndEachReadsItsSettingsBack()
        {
            List<SiEffect> list = new List<SiEffect>
            {
                new SiChorus { WetDryMix = 11, Depth = 12, Feedback = -13, Frequency = 4, Delay = 15, Phase = 1, Waveform = 0 },
                new SiCompressor { Gain = -6, Attack = 0, Release = 300, Threshold = -30, Ratio = 5, Predelay = 2 },
                new SiDistortion { Gain = -20, Edge = 30, PostEqCenterFrequency = 1000, PostEqBandwidth = 900, PreLowpassCutoff = 5000 },
                new SiEcho { WetDryMix = 20, Feedback = 40, LeftDelay = 100, RightDelay = 250, PanDelay = 1 },
                new SiFlanger { WetDryMix = 21, Depth = 22, Feedback = 23, Frequency = 2, Delay = 3, Phase = 4, Waveform = 0 },
                new SiGargle { RateHz = 120, WaveShape = 1 },
                new SiWavesReverb { InGain = -3, ReverbMix = -4, ReverbTime = 500, HighFrequencyRtRatio = 0.5f },
                new SiParamEq { Center = 440, Bandwidth = 6, Gain = -5 },
            };
            // An Attack of 0 is stored as 0.01, so the read-back comparison below expects 0.01 as
            // well.
            Assert.Equal(0.01f, ((SiCompressor)list[1]).Attack);
            SoundItem item = Item("fx", Wav("sieffects", 500));
            item.siEffects = list;
            // Effects are put on a buffer only while this static switch is on; the finally block
            // turns it off again for the other tests.
            SoundDXManager.ApplyFxEffects = true;
            try
            {
                SecondaryBufferDX dx = new SecondaryBufferDX(new Control(), item);
                Assert.True(dx.CreateAndInitializeSoundBuffer());
                SecondaryBuffer buf = Get<SecondaryBuffer>(dx, "secondaryBuffer");
                for (int i = 0; i < list.Count; i++)
                {
                    // Creates a blank effect of the same type and fills it from buffer slot i
                    // through the public ReadSIEffectsFromSecondaryBuffer, found by name. Equal
                    // slots prove that setting and reading back agree for all eight types.
                    SiEffect back = (SiEffect)Activator.CreateInstance(list[i].GetType());
                    back.GetType().GetMethod("ReadSIEffectsFromSecondaryBuffer").Invoke(back, new object[] { buf, i });
                    Assert.Equal(Slots(list[i]), Slots(back));
                }
                Assert.Equal("Chorus", list[0].Name.Substring(0, 6));
                // GetEffectsNames joins the names in list order, separated by ", ".
                Assert.StartsWith(list[0].Name + ", " + list[1].Name + ", ", SiEffect.GetEffectsNames(list));
                dx.Dispose();

                // Without the global switch the buffer has no effects control and gets none.
                SoundDXManager.ApplyFxEffects = false;
                dx = new SecondaryBufferDX(new Control(), item);
                Assert.True(dx.CreateAndInitializeSoundBuffer());
                Assert.Throws<Microsoft.DirectX.DirectXException>(() => Get<SecondaryBuffer>(dx, "secondaryBuffer").GetEffects(0));
                dx.Dispose();
            }
            finally { SoundDXManager.ApplyFxEffects = false; }

            // A cloned list holds copies of the same types; an effect of the wrong class fails the cast.
            List<SiEffect> copy = SiEffect.CloneSIEffectsList(list);
            // Index 3 is the echo: the copy is a separate SiEcho instance with identical slot
            // values.
            Assert.True(copy[3] is SiEcho && copy[3] != list[3] && Slots(copy[3]).SequenceEqual(Slots(list[3])));
            Assert.Empty(SiEffect.CloneSIEffectsList(null));
            SecondaryBuffer b = new SecondaryBuffer(item.SoundFile, new BufferDescription { ControlEffects = true }, SoundDXManager.applicationDevices[0]);
            b.SetEffects(SiEffect.GetEffectDescription(list));
            // The buffer's slot 0 holds a chorus, so applying a list whose first entry is an echo
            // fails with InvalidCastException instead of being written.
            Assert.Throws<InvalidCastException>(() => SiEffect.SetEffectsOnSecondaryBuffer(b, new List<SiEffect> { new SiEcho() }));
        }

        /// <summary>
        /// The strings are chosen for the find checks: "thunder" in lower case appears only in item
        /// 2's name, and "storm" is in item 0's file name and description and in item 1's folder
        /// and description.
        /// </summary>
        static SoundList ThreeItems()
        {
            SoundList list = new SoundList();
            list.soundItems.Add(Item("Thunder", "/a/x/storm1.wav", "storm"));
            list.soundItems.Add(Item("Rain", "/storm/rain.wav", "wet storm"));
            list.soundItems.Add(Item("Distant thunder", "/a/far.wav"));
            return list;
        }

        [Fact]
        public void SoundList_NewDefaults_FindWrapping_Lookups_AndDeepClone()
        {
            SoundList list = ThreeItems();
            Assert.Equal(new object[] { "Sound List", new VersionRelease(null).ToString() }, new object[] { list.Name, list.versionRel });
            Assert.Equal(SoundDXManager.categoryNames, list.categoryNames);
            // The list gets its own copy of the manager's category names, so editing one does not
            // change the other.
            Assert.NotSame(SoundDXManager.categoryNames, list.categoryNames);
            Assert.True(list.DefaultSoundItem != null && list.autoScripts.Count == 0 && list.UiContext != "");

            bool caseSensitive = SoundDXManager.FindIsCaseSensitive;
            try
            {
                SoundDXManager.FindIsCaseSensitive = true;
                // Case-sensitive, "thunder" skips "Thunder" at 0 and matches "Distant thunder" at
                // 2. The start index is inclusive, as the case-insensitive search from 0 below
                // returns 0.
                Assert.Equal(2, list.FindInSoundList("thunder", 0, SoundListFindType.Name));
                Assert.Equal(1, list.FindInSoundList("Rain", 2, SoundListFindType.Name));            // 2, 0, 1
                // The search starts at 2, whose description is empty, and wraps to 0.
                Assert.Equal(0, list.FindInSoundList("storm", 2, SoundListFindType.Description));
                // Only the file name part is matched: item 1 has "storm" only in its folder, so
                // the search wraps 1, 2, 0 and stops at storm1.wav.
                Assert.Equal(0, list.FindInSoundList("storm", 1, SoundListFindType.Filename));       // the folder is not searched
                Assert.Equal(-1, list.FindInSoundList("snow", 1, SoundListFindType.Name));
                SoundDXManager.FindIsCaseSensitive = false;
                Assert.Equal(0, list.FindInSoundList("thunder", 0, SoundListFindType.Name));
                // An empty list returns -1 instead of failing.
                Assert.Equal(-1, new SoundList().FindInSoundList("x", 0, SoundListFindType.Name));
            }
            finally { SoundDXManager.FindIsCaseSensitive = caseSensitive; }

            AutoScript script = new AutoScript { Name = "Intro" };
            script.Steps.Add(new AutoStep { Cmd = 0, ItemIndex = 1 });
            list.AddScripts(new List<AutoScript> { script });
            SoundItem rain = list.soundItems[1];
            Assert.Same(rain, list.SoundItemFindById(rain.Id));
            Assert.Same(script, list.ScriptFindById(script.Id));
            Assert.Null(list.SoundItemFindById(-5));
            Assert.Null(list.ScriptFindById(-5));
            // Unknown script ids give the name "NOT_FOUND" and the index -1.
            Assert.Equal(new object[] { "Intro", "NOT_FOUND", 0, -1 }, new object[] { list.GetScriptName(script.Id), list.GetScriptName(-5), list.GetScriptIndex(script.Id), list.GetScriptIndex(-5) });
            Assert.Equal(new[] { "Thunder", "Rain", "Distant thunder" }, list.GetSoundItemNames());
            // A category index of 99 is out of range and falls back to the first category name.
            Assert.Equal(list.categoryNames[0], list.GetCategoryName(99));

            // Clone is deep: same ids, separate items, scripts and steps.
            SoundList copy = (SoundList)list.Clone();
            Assert.Equal(list.soundItems.Select(i => i.Id), copy.soundItems.Select(i => i.Id));
            Assert.NotSame(rain, copy.soundItems[1]);
            Assert.Equal(script.Id, copy.autoScripts[0].Id);
            // Changing the copy's step and category must leave the original's values untouched.
            copy.autoScripts[0].Steps[0].ItemIndex = 2;
            copy.categoryNames[0] = "changed";
            Assert.Equal(1, script.Steps[0].ItemIndex);
            Assert.NotEqual("changed", list.categoryNames[0]);
        }

        [Fact]
        public void SoundList_RefreshAllIds_RewritesStepAndScriptItemReferences()
        {
            SoundList list = ThreeItems();
            AutoScript a = new AutoScript(), b = new AutoScript();
            a.Steps.Add(new AutoStep { Cmd = 0, ItemIndex = 2 });
            a.Steps.Add(new AutoStep { Cmd = 1, ItemIndex = 1 });
            // Index 7 is past the three items, so its reference is resolved to item 0.
            a.Steps.Add(new AutoStep { Cmd = 0, ItemIndex = 7 });   // past the end: item 0
            list.AddScripts(new List<AutoScript> { a, b });
            SoundItem runner = Item("runs b");
            runner.ItemType = SoundItem.TYPE_RUNSCRIPT;
            runner.ScriptId = b.Id;
            list.soundItems.Add(runner);
            int[] oldIds = list.soundItems.Select(i => i.Id).Concat(new[] { a.Id, b.Id }).ToArray();

            // RefreshAllSoundListIds gives every item and script a new id, then rewrites the
            // references that point to them. Steps with Cmd 0 resolve ItemIndex to an item, the
            // step with Cmd 1 resolves index 1 to script b, and the runner's ScriptId follows b's
            // new id.
            SoundList.RefreshAllSoundListIds(list);
            int[] newIds = list.soundItems.Select(i => i.Id).Concat(new[] { a.Id, b.Id }).ToArray();
            // No id survives: the old and new sets share nothing.
            Assert.Empty(oldIds.Intersect(newIds));
            Assert.Equal(new[] { list.soundItems[2].Id, b.Id, list.soundItems[0].Id }, a.Steps.Select(s => s.ItemId));
            Assert.Equal(b.Id, runner.ScriptId);
        }

        [Fact]
        public void SoundList_MigrationCheck_ConvertsVersion1_AndMigratesOther()
        {
            // A version-1 WAV item whose file is gone: volumes, multiplier and markers converted, ids renewed.
            SoundList list = new SoundList();
            // The file does not exist, so the conversion runs without reading any audio.
            SoundItem item = Item("old", Path.Combine(Dir, "gone.wav"));
            item.volume = 20000;
            item.PlayMultipler = 0;
            item.IsMultiPlay = true;
            item.BufferLengthV1 = 20000;
            item.MarkerStart.At = 5000;
            item.Markers.Add(new Marker { At = 10000, Volume = 0 });
            list.soundItems.Add(item);
            // Version "1.0" selects the version-1 conversion, which reports itself in one message
            // box.
            list.versionRel = "1.0";
            int oldId = item.Id;
            bool migrated = false;
            List<string> boxes = Boxes(DialogResult.OK, () => migrated = list.MigrationCheck());
            Assert.True(migrated);
            Assert.StartsWith("Sound list was converted to version 2 format.", boxes.Single());
            // After conversion, volume 20000 becomes 3000, a multiplier of 0 becomes 2, both
            // marker positions become 0, and marker volume 0 becomes 1000.
            Assert.Equal(new[] { 3000, 2, 0, 0, 1000 }, new[] { item.volume, item.PlayMultipler, item.MarkerStart.At, item.Markers[0].At, item.Markers[0].Volume });
            Assert.False(item.IsMultiPlay);
            Assert.Equal(SoundItem.FORMAT_DX, item.Format);   // the version-1 format is DirectX
            Assert.NotEqual(oldId, item.Id);
            Assert.Equal(new VersionRelease(null).ToString(), list.versionRel);

            // Another old version only migrates its schedules and takes the current version.
            list.versionRel = "2.1";
            // A script with null Steps checks that migration of other versions fills in the list
            // without opening any message box.
            list.autoScripts.Add(new AutoScript { Steps = null });
            Assert.Empty(Boxes(DialogResult.OK, () => migrated = list.MigrationCheck()));
            Assert.True(migrated && list.autoScripts[0].Steps != null && list.versionRel == new VersionRelease(null).ToString());
        }

        [Fact]
        public void SoundItem_NameFromFile_FormatByCapability_Summary_ResetAndClone()
        {
            // The path is trimmed, and the empty name is derived from the file name without its
            // folder or extension.
            SoundItem si = Item("", "  /cues/thunder.wav ");
            Assert.Equal(new[] { "/cues/thunder.wav", "thunder" }, new[] { si.SoundFile, si.Name });
            si.SoundFile = "/cues/other.mp3";
            // Once a name is set, changing the file keeps it.
            Assert.Equal("thunder", si.Name);

            si.SetDirectXCapable();
            // An mp3 cannot use DirectX, so asking for FORMAT_DX falls back to FORMAT_MP with the
            // NAudio driver. The upper-case .WAV below is accepted as DirectX-capable.
            si.Format = SoundItem.FORMAT_DX;
            Assert.Equal(new object[] { false, SoundItem.FORMAT_MP, SoundDriverType.NAudio }, new object[] { si.IsDirectXCapable, si.Format, si.Driver });
            si.SoundFile = "/cues/x.WAV";
            si.SetDirectXCapable();
            si.Format = SoundItem.FORMAT_DX;
            Assert.Equal(new object[] { true, SoundItem.FORMAT_DX, SoundDriverType.DirectX }, new object[] { si.IsDirectXCapable, si.Format, si.Driver });

            Assert.Equal(" Output 0", si.GetModifierSummary());
            si.OutputGroupIndex = 2;
            si.Looping = si.IsMultiPlay = si.UsePostDelay = si.UsePreDelay = si.IsPreemptive = true;
            si.PlayMultipler = 3;
            si.PostDelay = 1500;
            si.PreDelay = 250;
            // Delays print as :seconds.milliseconds, so 1500 becomes ":01.500" and 250 becomes
            // ":00.250".
            Assert.Equal(" Output 2, Loop, Multi-Play 3, Post-Delay :01.500, Pre-Delay :00.250, Preemptive", si.GetModifierSummary());

            si.Volume = 400;
            int id = si.Id;
            // The reset clears loop, multi-play and post-delay, sets the multiplier back to 2 and
            // assigns a new id. Output group, pre-delay, preemptive and volume are kept.
            si.ResetToDefaults();
            Assert.Equal(" Output 2, Pre-Delay :00.250, Preemptive", si.GetModifierSummary());
            Assert.Equal(new[] { 0, 2, 400 }, new[] { si.PostDelay, si.PlayMultipler, si.Volume });
            Assert.NotEqual(id, si.Id);

            // A clone copies the name but gets its own id.
            SoundItem c = (SoundItem)si.Clone();
            Assert.Equal(si.Name, c.Name);
            Assert.NotEqual(si.Id, c.Id);

            // Markers: the end marker follows the duration on reset.
            si.NaturalDuration = TimeSpan.FromMilliseconds(2500);
            // The end marker is placed at the natural duration of 2500 ms and the start marker at
            // 0.
            si.ResetBufferSizesAndMarkers();
            Assert.Equal(new[] { 2500, Marker.END_AT, 0, Marker.START_AT }, new[] { si.MarkerEnd.At, si.MarkerEnd.MarkerType, si.MarkerStart.At, si.MarkerStart.MarkerType });
        }

        [Fact]
        public void Markers_CloneTrimAndOrderByPosition()
        {
            List<Marker> list = new List<Marker>
            {
                new Marker { At = 900, MarkerType = Marker.FADE_OUT, Volume = 500, Apply = true },
                new Marker { At = -5, MarkerType = Marker.START_AT },
                new Marker { At = 300, MarkerType = Marker.FADE_IN },
            };
            List<Marker> copy = Marker.CloneMarkerList(list);
            // Only positions above the bound are trimmed: 900 becomes 500, while -5 and 300 are
            // left as they are. The copy is trimmed, the original is not.
            Marker.TrimPositionValuesToBounds(copy, 500);
            Assert.Equal(new[] { 500, -5, 300 }, copy.Select(m => m.At));
            Assert.Equal(900, list[0].At);
            // Sort orders markers by position.
            copy.Sort();
            Assert.Equal(new[] { -5, 300, 500 }, copy.Select(m => m.At));
            // A volume of 500 prints as 50%, and Spd=10 is the default speed.
            Assert.Equal("Fade Out At 900 Vol=50% Spd=10 +Enabled", list[0].ToString());
            Assert.Equal("Start At -5 -Disabled", list[1].ToString());
            Marker one = (Marker)list[0].Clone();
            one.At = 1;
            Assert.Equal(900, list[0].At);
        }

        [Fact]
        public void PlayList_ButtonsSummaryDurationCloneModifiedImagesAndExport()
        {
            SoundList sounds = new SoundList();
            SoundItem thunder = Item("Thunder");
            thunder.NaturalDuration = TimeSpan.FromSeconds(2);
            sounds.soundItems.Add(thunder);
            AutoScript intro = new AutoScript { Name = "Intro", Duration = TimeSpan.FromSeconds(3) };
            sounds.autoScripts.Add(intro);
            SoundList savedList = SoundDXManager.CurrSoundList;
            // The current sound list is swapped for this test and put back in the finally block.
            SoundDXManager.CurrSoundList = sounds;
            try
            {
                PlayList pl = new PlayList();
                Assert.False(pl.IsModified);
                pl.Name = "Show";
                // IsListModified is true if any play list in the list is modified.
                Assert.True(PlayList.IsListModified(new List<PlayList> { new PlayList(), pl }));
                PlayList.ListModifiedReset(new List<PlayList> { pl });
                Assert.False(pl.IsModified);
                Assert.Contains("No Cue Buttons.", pl.GetSummary().ToString());

                pl.playerCtrls.Add(new PlayerCtrl { ItemType = 0, Id = thunder.Id, Name = "Boom" });
                pl.playerCtrls.Add(new PlayerCtrl { ItemType = 1, Id = intro.Id, Name = "Go" });
                pl.playerCtrls.Add(new PlayerCtrl { ItemType = 0, Id = -7, Name = "Lost" });
                // DurationCalc adds 2 s for Thunder and 3 s for the Intro script; the button with
                // the unknown id -7 adds nothing, giving 5 s.
                PlayList.DurationCalc(sounds, pl);
                Assert.Equal(TimeSpan.FromSeconds(5), pl.Duration);
                // Adding buttons and computing the duration leaves the play list modified again
                // after the earlier reset.
                Assert.True(pl.IsModified);
                string summary = pl.GetSummary().ToString();
                Assert.Contains("Playlist Name: Show", summary);
                Assert.Contains("Duration: :05" + Environment.NewLine, summary);
                Assert.Contains("1. Boom,  Play (Thunder)", summary);
                Assert.Contains("2. Go,  Run Script (Intro)", summary);
                Assert.Contains("3. Lost,  Play (Target SoundItem not found. Id=-7)", summary);
                Assert.StartsWith("Playlist: Show", PlayList.GetDescription(pl, 1));
                Assert.Contains("\tRowsOfButtons: 3", PlayList.GetDescription(pl, 1));
                Assert.Contains("Name: Go", PlayerCtrl.GetDescription(pl.playerCtrls[1], 0));

                PlayList c = (PlayList)pl.Clone();
                // A clone gets a new Id2 and its own copies of the buttons and button attributes.
                Assert.NotEqual(pl.Id2, c.Id2);
                c.playerCtrls[0].Name = "Changed";
                c.buttonAttrs.Name = "Changed";
                Assert.Equal("Boom", pl.playerCtrls[0].Name);
                Assert.Equal("Cue Button Attributes", pl.buttonAttrs.Name);

                // Export data (a play list and its files) survives the binary round trip.
                PlayListExportData export = new PlayListExportData { PlayListObj = pl, FileNames = new[] { "/cues/a.wav" } };
                // Unlike Clone, the binary round trip keeps Id2 along with the name, the button
                // count and the file names.
                BinaryFormatter bf = new BinaryFormatter();
                MemoryStream ms = new MemoryStream();
                bf.Serialize(ms, export);
                ms.Position = 0;
                PlayListExportData back = (PlayListExportData)bf.Deserialize(ms);
                Assert.Equal(new object[] { "Show", 3, "/cues/a.wav", pl.Id2 }, new object[] { back.PlayListObj.Name, back.PlayListObj.playerCtrls.Count, back.FileNames[0], back.PlayListObj.Id2 });
            }
            finally { SoundDXManager.CurrSoundList = savedList; }

            // The default marquee path is built from StartupPath with a backslash separator.
            Assert.Equal(Application.StartupPath + @"\Image\DefaultMarqueeImage.png", PlayList.DefaultMarqueeImage);
            PlayList.DefaultButtonBackImage = "/img/b.png";
            Assert.Equal("/img/b.png", PlayList.DefaultButtonBackImage);
            // The static button image is cleared so that later tests do not see "/img/b.png".
            PlayList.DefaultButtonBackImage = "";
        }

        [Fact]
        public void SoundFileDialog_ParmsForWav_OpenAndCancel_AndAllowedFormats()
        {
            SoundDXManager.LastSoundFileOpenFolder = Dir;
            FileDialogParms p = SoundDXManager.GetNewFileDialogParmsForWAV("");
            // With no file name, the dialog starts in the last open folder.
            Assert.Equal(new[] { "", Dir, "Sound files", "Wav" }, new[] { p.FileName, p.InitialDirectory, p.Title, p.DefaultExt });
            Assert.Contains("Wav (*.wav)|*.wav|MP3 (*.mp3)|*.mp3|WMA (*.wma)|*.wma|AIFF (*.aiff)|*.aiff|AU (*.au)|*.au", p.Filter);
            // A file name that has its own path leaves the initial directory empty.
            Assert.Equal("", SoundDXManager.GetNewFileDialogParmsForWAV("/x/a.wav").InitialDirectory);

            // The open dialog (Mono's file dialog form): cancel keeps the name, Open takes the typed file.
            string wav = Wav("picked", 200);
            string title = null;
            // Runs the open dialog with a timer that finds the form whose title starts with "Open
            // ". The timer stops at the first match so it acts only once, then either cancels or
            // types the WAV path into the empty or preset name box and clicks Open.
            string Run(string start, bool open)
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer { Interval = 20 };
                t.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Text.StartsWith("Open ") && !x.InvokeRequired);
                    if (f == null) return;
                    t.Stop();
                    title = f.Text;
                    if (!open) { f.DialogResult = DialogResult.Cancel; return; }
                    f.Controls.OfType<ComboBox>().First(cb => cb.Text == "" || cb.Text == start).Text = wav;
                    f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                };
                t.Start();
                try { return SoundDXManager.GetFileOpenNameForWAV(start); }
                finally { t.Dispose(); }
            }
            SoundDXManager.LastSoundFileOpenFolder = "";
            // Cancel returns the starting name unchanged and leaves the last folder empty.
            Assert.Equal("/x/none.wav", Run("/x/none.wav", false));
            Assert.Equal(new[] { "Open Sound files", "" }, new[] { title, SoundDXManager.LastSoundFileOpenFolder });
            Assert.Equal(wav, Run("", true));
            // A successful open records the chosen file's folder as the last open folder.
            Assert.Equal(Dir, SoundDXManager.LastSoundFileOpenFolder);

            Assert.True(SoundDXManager.IsAllowedSoundFormat("/x/song.wav"));
            Assert.False(SoundDXManager.IsAllowedSoundFormat("/x/song.ogg") || SoundDXManager.IsAllowedSoundFormat("/x/song"));
            string[] saved = SoundDXManager.validFiletypes;
            // ".OGG" makes .ogg allowed despite the case difference. "flac", without a leading
            // dot, does not make .flac allowed.
            SoundDXManager.AllowedSoundFormatAdd(new[] { ".OGG", "flac" });
            Assert.True(SoundDXManager.IsAllowedSoundFormat("/x/song.ogg"));
            Assert.False(SoundDXManager.IsAllowedSoundFormat("/x/song.flac"));
            // The original type table is put back so that other tests see the default formats.
            SoundDXManager.validFiletypes = saved;
        }

        [Fact]
        public void InitNaturalDurationsThread_FillsMissingDurationsFromTheFiles_ThenCallsBack()
        {
            SoundList list = new SoundList();
            // b is 22050 Hz: 44100 bytes per second times 300 ms gives 13230 bytes, which reads
            // back as 300 ms. known points at a 1500 ms file but already has a 7 s duration, and
            // none has no file.
            SoundItem a = Item("a", Wav("dur1500", 1500)), b = Item("b", Wav("dur300", 300, 22050)), known = Item("known", a.SoundFile), none = Item("none");
            known.NaturalDuration = TimeSpan.FromSeconds(7);
            list.soundItems.AddRange(new[] { a, b, known, none });
            bool called = false;
            // The callback is the only signal that the scan finished; Join waits up to ten seconds
            // for the thread.
            InitNaturalDurationsThread worker = new InitNaturalDurationsThread { SoundListObj = list, ThreadCompletedCallbackHandler = () => called = true };
            Thread thread = new Thread(worker.Start);
            thread.Start();
            Assert.True(thread.Join(10000) && called);
            // Only missing durations are filled: known keeps 7000 ms rather than the file's 1500,
            // and the item without a file stays at 0.
            Assert.Equal(new[] { 1500, 300, 7000, 0 }, list.soundItems.Select(i => (int)Math.Round(i.NaturalDuration.TotalMilliseconds)));
            // Each scanned item's end marker is moved to its new duration.
            Assert.Equal(new[] { 1500, 300 }, new[] { a.MarkerEnd.At, b.MarkerEnd.At });
        }
    }
}
