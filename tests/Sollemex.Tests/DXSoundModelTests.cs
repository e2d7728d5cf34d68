using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using NAudio.Wave;
using Sollemex.DXSound;
using Sollemex.DXSoundBase;
using Sollemex.Utils;
using Xunit;
using static Sollemex.Tests.DXSoundModelKit;

namespace Sollemex.Tests
{
    // Shared by DXSoundModelTests and DXSoundEditorTests (issue 6): the sound system on the stand-in,
    // WAV files, private members and the message boxes the code opens.
    static class DXSoundModelKit
    {
        static readonly object startLock = new object();
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "DXSoundModelTests");

        public static void Start()
        {
            lock (startLock)
            {
                Directory.CreateDirectory(Dir);
                if (SoundDXManager.applicationDevices == null)
                    new SoundDXManager(new Control());
            }
        }

        // A silent PCM WAV of that length.
        public static string Wav(string name, int ms, int rate = 8000)
        {
            string path = Path.Combine(Dir, name + ".wav");
            NAudio.Wave.WaveFormat fmt = new NAudio.Wave.WaveFormat(rate, 16, 1);
            using (WaveFileWriter w = new WaveFileWriter(path, fmt))
            {
                byte[] data = new byte[fmt.AverageBytesPerSecond * ms / 1000];
                w.Write(data, 0, data.Length);
            }
            return path;
        }

        public static T Get<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        // Runs act and answers each message box it opens (Mono's MessageBoxForm) with answer; returns their texts.
        public static List<string> Boxes(DialogResult answer, Action act)
        {
            List<string> texts = new List<string>();
            Timer t = new Timer { Interval = 20 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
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

    // Issue 6: effects on a buffer, sound lists, items, markers, play lists, durations and the sound-file dialog.
    [Collection("DXSound")]
    public class DXSoundModelTests
    {
        public DXSoundModelTests()
        {
            Start();
        }

        static SoundItem Item(string name, string file = "", string description = "")
        {
            SoundItem si = new SoundItem();
            si.Name = name;
            si.SoundFile = file;
            si.Description = description;
            return si;
        }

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
            Assert.Equal(0.01f, ((SiCompressor)list[1]).Attack);
            SoundItem item = Item("fx", Wav("sieffects", 500));
            item.siEffects = list;
            SoundDXManager.ApplyFxEffects = true;
            try
            {
                SecondaryBufferDX dx = new SecondaryBufferDX(new Control(), item);
                Assert.True(dx.CreateAndInitializeSoundBuffer());
                SecondaryBuffer buf = Get<SecondaryBuffer>(dx, "secondaryBuffer");
                for (int i = 0; i < list.Count; i++)
                {
                    SiEffect back = (SiEffect)Activator.CreateInstance(list[i].GetType());
                    back.GetType().GetMethod("ReadSIEffectsFromSecondaryBuffer").Invoke(back, new object[] { buf, i });
                    Assert.Equal(Slots(list[i]), Slots(back));
                }
                Assert.Equal("Chorus", list[0].Name.Substring(0, 6));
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
            Assert.True(copy[3] is SiEcho && copy[3] != list[3] && Slots(copy[3]).SequenceEqual(Slots(list[3])));
            Assert.Empty(SiEffect.CloneSIEffectsList(null));
            SecondaryBuffer b = new SecondaryBuffer(item.SoundFile, new BufferDescription { ControlEffects = true }, SoundDXManager.applicationDevices[0]);
            b.SetEffects(SiEffect.GetEffectDescription(list));
            Assert.Throws<InvalidCastException>(() => SiEffect.SetEffectsOnSecondaryBuffer(b, new List<SiEffect> { new SiEcho() }));
        }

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
            Assert.NotSame(SoundDXManager.categoryNames, list.categoryNames);
            Assert.True(list.DefaultSoundItem != null && list.autoScripts.Count == 0 && list.UiContext != "");

            bool caseSensitive = SoundDXManager.FindIsCaseSensitive;
            try
            {
                SoundDXManager.FindIsCaseSensitive = true;
                Assert.Equal(2, list.FindInSoundList("thunder", 0, SoundListFindType.Name));
                Assert.Equal(1, list.FindInSoundList("Rain", 2, SoundListFindType.Name));            // 2, 0, 1
                Assert.Equal(0, list.FindInSoundList("storm", 2, SoundListFindType.Description));
                Assert.Equal(0, list.FindInSoundList("storm", 1, SoundListFindType.Filename));       // the folder is not searched
                Assert.Equal(-1, list.FindInSoundList("snow", 1, SoundListFindType.Name));
                SoundDXManager.FindIsCaseSensitive = false;
                Assert.Equal(0, list.FindInSoundList("thunder", 0, SoundListFindType.Name));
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
            Assert.Equal(new object[] { "Intro", "NOT_FOUND", 0, -1 }, new object[] { list.GetScriptName(script.Id), list.GetScriptName(-5), list.GetScriptIndex(script.Id), list.GetScriptIndex(-5) });
            Assert.Equal(new[] { "Thunder", "Rain", "Distant thunder" }, list.GetSoundItemNames());
            Assert.Equal(list.categoryNames[0], list.GetCategoryName(99));

            // Clone is deep: same ids, separate items, scripts and steps.
            SoundList copy = (SoundList)list.Clone();
            Assert.Equal(list.soundItems.Select(i => i.Id), copy.soundItems.Select(i => i.Id));
            Assert.NotSame(rain, copy.soundItems[1]);
            Assert.Equal(script.Id, copy.autoScripts[0].Id);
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
            a.Steps.Add(new AutoStep { Cmd = 0, ItemIndex = 7 });   // past the end: item 0
            list.AddScripts(new List<AutoScript> { a, b });
            SoundItem runner = Item("runs b");
            runner.ItemType = SoundItem.TYPE_RUNSCRIPT;
            runner.ScriptId = b.Id;
            list.soundItems.Add(runner);
            int[] oldIds = list.soundItems.Select(i => i.Id).Concat(new[] { a.Id, b.Id }).ToArray();

            SoundList.RefreshAllSoundListIds(list);
            int[] newIds = list.soundItems.Select(i => i.Id).Concat(new[] { a.Id, b.Id }).ToArray();
            Assert.Empty(oldIds.Intersect(newIds));
            Assert.Equal(new[] { list.soundItems[2].Id, b.Id, list.soundItems[0].Id }, a.Steps.Select(s => s.ItemId));
            Assert.Equal(b.Id, runner.ScriptId);
        }

        [Fact]
        public void SoundList_MigrationCheck_ConvertsVersion1_MigratesOther_AndFormat1DurationFailsHere()
        {
            // A version-1 item without a file: volumes, multiplier and markers converted, ids renewed.
            SoundList list = new SoundList();
            SoundItem item = Item("old");
            item.volume = 20000;
            item.PlayMultipler = 0;
            item.IsMultiPlay = true;
            item.BufferLengthV1 = 20000;
            item.MarkerStart.At = 5000;
            item.Markers.Add(new Marker { At = 10000, Volume = 0 });
            list.soundItems.Add(item);
            list.versionRel = "1.0";
            int oldId = item.Id;
            bool migrated = false;
            List<string> boxes = Boxes(DialogResult.OK, () => migrated = list.MigrationCheck());
            Assert.True(migrated);
            Assert.StartsWith("Sound list was converted to version 2 format.", boxes.Single());
            Assert.Equal(new[] { 3000, 2, 0, 0, 1000 }, new[] { item.volume, item.PlayMultipler, item.MarkerStart.At, item.Markers[0].At, item.Markers[0].Volume });
            Assert.False(item.IsMultiPlay);
            Assert.NotEqual(oldId, item.Id);
            Assert.Equal(new VersionRelease(null).ToString(), list.versionRel);

            // Another old version only migrates its schedules and takes the current version.
            list.versionRel = "2.1";
            list.autoScripts.Add(new AutoScript { Steps = null });
            Assert.Empty(Boxes(DialogResult.OK, () => migrated = list.MigrationCheck()));
            Assert.True(migrated && list.autoScripts[0].Steps != null && list.versionRel == new VersionRelease(null).ToString());

            // With a file the duration comes from the Format-1 (NAudio) buffer: on Windows through
            // Media Foundation; here mfplat.dll and winmm.dll are missing and the check throws.
            List<string> messages = new List<string>();
            NAudioManager.theMessageCallbackHandler saved = NAudioManager.MessageUICallbackHandler;
            NAudioManager.MessageUICallbackHandler = (msg, sev, log) => messages.Add(msg);
            try
            {
                list.versionRel = "1.0";
                item.SoundFile = Wav("v1", 500);
                Assert.Throws<DllNotFoundException>(() => Boxes(DialogResult.OK, () => list.MigrationCheck()));
                Assert.Contains(messages, m => m.Contains("Initialize audio failed"));
                Assert.Equal("1.0", list.versionRel);
            }
            finally { NAudioManager.MessageUICallbackHandler = saved; }
        }
    }
}
