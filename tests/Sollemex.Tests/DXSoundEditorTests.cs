/*
 * Drives the effects editor and the wave format editor the way a user would. Each test reads the
 * form's private controls and buffer through Get, sets control values or clicks buttons, then
 * checks the live DirectSound effect chain, the sound item and the document state. WithGroups
 * swaps in a one-group output setup around each effects-editor test and resets the manager's
 * static flags afterwards. Any message box the code opens is answered through Boxes. The shared
 * "DXSound" collection makes xUnit run these tests one after another with the model tests, because
 * all of them change static SoundDXManager state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSound;
using Sollemex.DXSoundBase;
using Sollemex.Utils;
using Xunit;
using static Sollemex.Tests.DXSoundModelKit;

namespace Sollemex.Tests
{
    // EffectsEditor and WaveFormatEditor, opened non-modally under Xvfb on the DirectSound stand-in.
    [Collection("DXSound")]
    public class DXSoundEditorTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so Start runs before each one; it only
        /// creates the manager the first time.
        /// </summary>
        public DXSoundEditorTests()
        {
            Start();
        }

        // Runs body with one output group (device list given) and restores SoundDXManager's settings.
        static void WithGroups(int[] devices, Action body)
        {
            // Keeps the caller's list object so the finally block can put the same reference back,
            // even if body throws.
            List<OutputGroup> saved = SoundDXManager.outputGroups;
            SoundDXManager.outputGroups = new List<OutputGroup> { new OutputGroup { devices = devices } };
            try { body(); }
            finally
            {
                SoundDXManager.outputGroups = saved;
                // Both fallback flags are set back to true whatever they were before, because the
                // bad-device test switches them off.
                SoundDXManager.TryDefaultOutputAsAlternate = true;
                SoundDXManager.TryDefaultDeviceAsAlternate = true;
            }
        }

        static SoundItem Item(string file)
        {
            SoundItem si = new SoundItem();
            si.SoundFile = file;
            return si;
        }

        [Fact]
        public void EffectsEditor_RestoresAddsEditsPlaysDeletesAppliesAndCloses()
        {
            WithGroups(new[] { 0 }, () =>
            {
                // At the default 8000 Hz, 3000 ms gives 48000 bytes of silence, long enough that
                // Play, a 100 ms sleep and Pause leave a non-zero play position.
                SoundItem item = Item(Wav("fx", 3000));
                SiEcho saved = new SiEcho { Feedback = 30, LeftDelay = 200, RightDelay = 300, WetDryMix = 40, PanDelay = 1 };
                item.siEffects.Add(saved);
                item.Looping = false;
                EffectsEditor ed = new EffectsEditor(item);
                ed.Show();
                // The editor's working buffer, built from the item when the editor is constructed;
                // the effect checks read the chain from this object.
                SecondaryBuffer buf = Get<SecondaryBuffer>(ed, "appSecondaryBuffer");
                ListBox list = Get<ListBox>(ed, "listboxEffects");
                // The saved echo is on the buffer with its settings and shown in the sliders.
                Assert.Equal(new object[] { "Echo" }, list.Items.Cast<object>().ToArray());
                EffectsEcho echo = ((EchoEffect)buf.GetEffects(0)).AllParameters;
                Assert.Equal(new float[] { 30, 200, 300, 40 }, new[] { echo.Feedback, echo.LeftDelay, echo.RightDelay, echo.WetDryMix });
                // Slider 3 shows the echo's left delay of 200 after the saved settings are loaded.
                Assert.Equal(200, Get<TrackBar>(ed, "trackbarSlider3").Value);
                Assert.Equal("fx.wav : Fx Editor - Sound Mill", ed.Text);
                // Alpha 255 at the centre pixel means the play button's image is opaque there, not
                // blank.
                Assert.Equal(255, ((System.Drawing.Bitmap)Get<ToolStripButton>(ed, "toolStripBtPlay").Image).GetPixel(8, 8).A);   // image-only buttons can be seen

                // Two saved effects: rebuilding the chain for the second keeps the first's saved settings.
                SoundItem two = Item(Wav("fx2", 1000));
                two.siEffects.Add(new SiEcho { Feedback = 30, WetDryMix = 20, LeftDelay = 250, RightDelay = 400, PanDelay = 1 });
                two.siEffects.Add(new SiGargle { RateHz = 100 });
                EffectsEditor ed2 = new EffectsEditor(two);
                ed2.Show();
                EffectsEcho echo2 = ((EchoEffect)Get<SecondaryBuffer>(ed2, "appSecondaryBuffer").GetEffects(0)).AllParameters;
                // All five echo values, PanDelay included, must match what was saved even though a
                // gargle follows in the chain.
                Assert.Equal(new float[] { 30, 20, 250, 400, 1 }, new[] { echo2.Feedback, echo2.WetDryMix, echo2.LeftDelay, echo2.RightDelay, echo2.PanDelay });
                ed2.Close();

                // Each of the eight combo entries adds its effect at the end of the chain.
                ComboBox combo = Get<ComboBox>(ed, "comboEffects");
                // Each SelectedIndex change appends the chosen effect, so eight changes plus the
                // saved echo give nine entries. Combo entry 3 is a second Echo, which is why
                // EchoEffect appears twice in the expected types.
                for (int i = 0; i < 8; i++)
                    combo.SelectedIndex = i;
                Type[] types = { typeof(EchoEffect), typeof(ChorusEffect), typeof(CompressorEffect), typeof(DistortionEffect), typeof(EchoEffect),
                    typeof(FlangerEffect), typeof(GargleEffect), typeof(WavesReverbEffect), typeof(ParamEqEffect) };
                Assert.Equal(types, Enumerable.Range(0, 9).Select(i => buf.GetEffects(i).GetType()).ToArray());
                Assert.Equal(9, list.Items.Count);
                // The newly added ParamEq, the last entry, ends up selected.
                Assert.Equal(8, list.SelectedIndex);

                // Chorus: slider, waveform and phase go to the live effect and its record reads them back.
                list.SelectedIndex = 1;
                Get<TrackBar>(ed, "trackbarSlider1").Value = 70;
                Get<RadioButton>(ed, "radiobuttonTriangle").Checked = true;
                Get<RadioButton>(ed, "radiobuttonRadio180").Checked = true;
                EffectsChorus ch = ((ChorusEffect)buf.GetEffects(1)).AllParameters;
                Assert.Equal(new[] { 70f, 0, 4 }, new[] { ch.WetDryMix, ch.Waveform, ch.Phase });
                Assert.Equal("70", Get<Label>(ed, "labelParamValue1").Text);
                // This name is checked after Apply, when the chorus has moved to index 0.
                Get<TextBox>(ed, "tbEffectName").Text = "MyChorus";
                // Gargle takes its shape from the square button; the reverb time slider counts thousandths.
                list.SelectedIndex = 6;
                Get<TrackBar>(ed, "trackbarSlider1").Value = 100;
                Get<RadioButton>(ed, "radiobuttonSquare").Checked = true;
                EffectsGargle ga = ((GargleEffect)buf.GetEffects(6)).AllParameters;
                Assert.Equal(new[] { 100, 1 }, new[] { ga.RateHz, ga.WaveShape });
                list.SelectedIndex = 7;
                TrackBar time = Get<TrackBar>(ed, "trackbarSlider3");
                time.Value = 2500;
                // Setting Value raises ValueChanged but not Scroll, so the protected OnScroll is
                // invoked through reflection to fire the Scroll handlers as a drag would. 2500 on
                // the slider reads back as a reverb time of 2.5.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(time, new object[] { EventArgs.Empty });
                Assert.Equal(2.5f, ((WavesReverbEffect)buf.GetEffects(7)).AllParameters.ReverbTime);

                // Play / Pause / Play / Stop, looping or once.
                ToolStripButton play = Get<ToolStripButton>(ed, "toolStripBtPlay");
                // The loop button reads "Play Once" because the item was set to not loop.
                Assert.Equal("Play Once", Get<ToolStripButton>(ed, "toolStripBtLoop").Text);
                play.PerformClick();
                // While playing, the combo and the Play button are disabled, so no effect can be
                // added to a running buffer.
                Assert.True(buf.Status.Playing && !combo.Enabled && !play.Enabled);
                Thread.Sleep(100);
                Get<ToolStripButton>(ed, "toolStripBtPause").PerformClick();
                Assert.True(!buf.Status.Playing && buf.PlayPosition > 0 && play.Enabled);
                // Toggling loop before the second Play is what later makes Apply write Looping =
                // true to the item.
                Get<ToolStripButton>(ed, "toolStripBtLoop").PerformClick();
                play.PerformClick();
                Get<ToolStripButton>(ed, "toolStripBtStop").PerformClick();
                // Stop, unlike Pause, rewinds to position 0 and re-enables the combo.
                Assert.True(!buf.Status.Playing && buf.PlayPosition == 0 && combo.Enabled);

                // Delete the echo: the chain is rebuilt keeping the others' settings, and the selection
                // that follows loads the rebuilt effect objects, not the ones they replaced.
                list.SelectedIndex = 0;
                // The handler is attached only after index 0 is selected, so it sees only the
                // selection change that the delete causes.
                bool selectedRebuilt = false;
                list.SelectedIndexChanged += delegate
                {
                    object slot0 = Get<System.Collections.ArrayList>(ed, "effectDescAL")[0];
                    // Reads the private Effect field of the first entry in effectDescAL and checks
                    // it is the very object the rebuilt buffer now returns for slot 0.
                    selectedRebuilt = slot0.GetType().GetField("Effect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(slot0) == buf.GetEffects(0);
                };
                Get<Button>(ed, "buttonDelete").PerformClick();
                Assert.True(selectedRebuilt);
                Assert.Equal(8, list.Items.Count);
                // After deleting the echo at index 0, the chorus shifts to slot 0 and keeps its
                // wet/dry of 70.
                Assert.Equal(70f, ((ChorusEffect)buf.GetEffects(0)).AllParameters.WetDryMix);

                // Apply writes the effects and looping to the item and marks the document modified.
                Assert.Single(item.siEffects);
                Get<Button>(ed, "buttonApply").PerformClick();
                // Nine effects minus the deleted echo leaves eight.
                Assert.Equal(8, item.siEffects.Count);
                Assert.Equal("MyChorus", item.siEffects[0].Name);
                Assert.Equal(70f, ((SiChorus)item.siEffects[0]).WetDryMix);
                Assert.True(item.Looping && ed.DocMod.IsModified);

                // Delete all (after confirming) empties the chain; the item keeps its effects.
                List<string> boxes = Boxes(DialogResult.Yes, () => Get<ToolStripButton>(ed, "toolStripBtPropsNew").PerformClick());
                Assert.Contains("delete all effects", boxes.Single());
                // The field is read again, so the checks use whatever buffer the editor holds
                // after clearing. GetEffects(0) throwing shows the chain is empty.
                buf = Get<SecondaryBuffer>(ed, "appSecondaryBuffer");
                Assert.Empty(list.Items);
                Assert.Throws<Microsoft.DirectX.DirectXException>(() => buf.GetEffects(0));
                // Without a second Apply, the item keeps the eight effects written earlier.
                Assert.Equal(8, item.siEffects.Count);

                // Close stops and releases the buffer and tells the document.
                int open = ed.DocMod.DocOpenCount;
                // Playing before Close gives Close a running buffer to stop.
                play.PerformClick();
                ed.Close();
                Assert.True(!buf.Status.Playing && ed.IsClosed && ed.DocMod.DocEditorWasClosed);
                Assert.Equal(open - 1, ed.DocMod.DocOpenCount);
                ed.Stop();
            });
        }

        [Fact]
        public void EffectsEditor_BadOutputGroupDeviceOrFile_GiveTheirMessages()
        {
            // These file errors appear in the status label. The constructors below run without
            // Boxes, so these paths open no message box.
            string Status(EffectsEditor e) { return Get<ToolStripStatusLabel>(e, "toolStripStatusLabel1").Text; }
            WithGroups(new[] { 0 }, () =>
            {
                SoundItem item = Item(Wav("fxgroup", 500));
                // Only group 0 exists, so index 3 is invalid. With the default-output fallback
                // off, this gives two boxes: the invalid-group message, then Fx407.
                item.OutputGroupIndex = 3;
                SoundDXManager.TryDefaultOutputAsAlternate = false;
                EffectsEditor ed = null;
                List<string> boxes = Boxes(DialogResult.OK, () => ed = new EffectsEditor(item));
                Assert.Equal("Unable to create sound device. Output group is invalid.", boxes[0]);
                Assert.StartsWith("Error Fx407: Failed to create sound buffer.", boxes[1]);
                // No buffer could be made, so Play stays disabled.
                Assert.False(Get<ToolStripButton>(ed, "toolStripBtPlay").Enabled);
                ed.Dispose();

                SoundDXManager.TryDefaultOutputAsAlternate = true;
                // The group now points at device 5 with the default-device fallback off, which
                // gives the uninitialised-device message reporting index -1.
                SoundDXManager.outputGroups[0].devices = new[] { 5 };
                SoundDXManager.TryDefaultDeviceAsAlternate = false;
                boxes = Boxes(DialogResult.OK, () => ed = new EffectsEditor(item));
                Assert.Equal("Device not Initialized and cannot be used. Check Output group for this Sound Item. Device index=-1", boxes[0]);
                ed.Dispose();
                // Device 0 is restored so that the next two cases reach the file checks.
                SoundDXManager.outputGroups[0].devices = new[] { 0 };

                // 100 ms of audio is below the editor's minimum length, which gives Fx405.
                ed = new EffectsEditor(Item(Wav("fxshort", 100)));
                Assert.StartsWith("Error Fx405: Wave file duration is too short", Status(ed));
                ed.Dispose();

                // The file has a .wav name but holds plain text, so format detection fails with
                // Fx406 and Play stays disabled.
                string text = Path.Combine(Dir, "notwave.wav");
                File.WriteAllText(text, "not a wave file");
                ed = new EffectsEditor(Item(text));
                Assert.StartsWith("Error Fx406: Wave file format is not supported.", Status(ed));
                Assert.False(Get<ToolStripButton>(ed, "toolStripBtPlay").Enabled);
                ed.Dispose();
            });
        }

        [Fact]
        public void WaveFormatEditor_OffersManagersTables_FallsBackAndReturnsTheEditedCopy()
        {
            WaveFormatDef def = new WaveFormatDef { Channels = 1, BitDepth = 24, SampleRate = 44100 };
            WaveFormatEditor ed = new WaveFormatEditor(def);
            ed.Show();
            ComboBox chan = Get<ComboBox>(ed, "cmBoxChannels"), bits = Get<ComboBox>(ed, "cmBoxBitDepth"), rate = Get<ComboBox>(ed, "cmBoxSampleRate");
            // The sample-rate choices are the manager's own sampleRateNames table, in the same
            // order.
            Assert.Equal(SoundDXManager.sampleRateNames, rate.Items.Cast<string>());
            Assert.Equal(new[] { "Mono", "24 bit", "44100 Hz" }, new[] { chan.Text, bits.Text, rate.Text });
            // Index 1 of channels is Stereo, index 0 of bit depth is 8 bit and index 0 of rate is
            // 11025 Hz, which gives "11025Hz 8 bit Stereo".
            chan.SelectedIndex = 1;
            bits.SelectedIndex = 0;
            rate.SelectedIndex = 0;
            Assert.Equal("11025Hz 8 bit Stereo", ed.ResultWaveFormatDef.ToString());
            // The definition passed in is unchanged, so the editor works on a copy and exposes it
            // as ResultWaveFormatDef.
            Assert.Equal("44100Hz 24 bit Mono", def.ToString());
            ed.Close();

            // Unknown depth and rate fall back to 16 bit and 48000 Hz; no definition means the defaults.
            ed = new WaveFormatEditor(new WaveFormatDef { BitDepth = 12, SampleRate = 1234 });
            Assert.Equal("48000Hz 16 bit Stereo", ed.ResultWaveFormatDef.ToString());
            ed.Dispose();
            ed = new WaveFormatEditor(null);
            Assert.Equal("48000Hz 16 bit Stereo", ed.ResultWaveFormatDef.ToString());
            ed.Dispose();
        }
    }
}
