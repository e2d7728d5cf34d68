/*
 * Checks the FxEffectsNA effects by feeding short synthetic float arrays or NAudio signal
 * generators through each sample provider and comparing the output with values worked out by hand,
 * including plain pass-through when Enabled is false. The model tests cover the effect factory,
 * defaults, cloning, lookups by id and type, and chain naming and description. The dialog tests
 * run on an STA thread through UILibDrive.Sta, reach private controls and handlers by reflection
 * with Ctl, Call and Base, and answer nested modal dialogs with OnModal. FxUtils holds static EQ
 * band frequencies and a default EQ, and the tests that change them reset them afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Sollemex.FxEffectsNA;
using Xunit;

namespace Sollemex.Tests
{
    /// <summary>FxEffectsNA: effects on sample streams, effect and chain models, and the three dialogs.</summary>
    public class FxTests
    {
        #region helpers
        /// <summary>
        /// Copies the floats byte for byte, 4 bytes each, into a memory stream read as IEEE float
        /// at the given rate and channel count. The array therefore comes out of ToSampleProvider
        /// unchanged, with channels interleaved exactly as laid out.
        /// </summary>
        static ISampleProvider Src(float[] s, int rate, int ch)
        {
            var bytes = new byte[s.Length * 4];
            Buffer.BlockCopy(s, 0, bytes, 0, bytes.Length);
            return new RawSourceWaveStream(new MemoryStream(bytes), WaveFormat.CreateIeeeFloatWaveFormat(rate, ch)).ToSampleProvider();
        }

        // Reads n samples in chunks at offset 0, as WaveOut does.
        static float[] ReadAll(ISampleProvider p, int n, int chunk = 100)
        {
            // Each pass fills a whole chunk and copies it out, so n must be a multiple of chunk.
            var o = new float[n];
            var b = new float[chunk];
            for (int i = 0; i < n; i += chunk)
            {
                p.Read(b, 0, chunk);
                Array.Copy(b, 0, o, i, chunk);
            }
            return o;
        }

        static float[] Fill(int n, Func<int, float> f) => Enumerable.Range(0, n).Select(f).ToArray();

        /// <summary>
        /// Root mean square from index from to the end, computed in doubles.
        /// </summary>
        static double Rms(float[] s, int from) => Math.Sqrt(s.Skip(from).Average(v => (double)v * v));

        /// <summary>
        /// Counts sign changes between neighbouring samples from index from onward, with 0 counted
        /// as positive; a sine gives two per cycle.
        /// </summary>
        static int ZeroCrossings(float[] s, int from) => Enumerable.Range(from + 1, s.Length - from - 1).Count(i => (s[i - 1] < 0) != (s[i] < 0));

        /// <summary>
        /// Reads a private instance field by name, here the designer-made controls of a form.
        /// </summary>
        static T Ctl<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        static void Call(object o, string name, params object[] args) => o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        /// <summary>
        /// GetField on a derived type does not return private fields declared on its base class, so
        /// controls of OKCancelDialog, such as the status label, are read through that type.
        /// </summary>
        static T Base<T>(object o, string name) => (T)typeof(Sollemex.UILib.OKCancelDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);

        // Drives the next modal dialog of type T the code under test opens; closes it if act leaves it open.
        static void OnModal<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks through the UI thread's message loop, which keeps running
            // while a modal ShowDialog blocks, so the handler can find the dialog. It must be
            // armed before the click that opens the dialog.
            var timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += delegate
            {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dlg == null) return;
                // Stopped at once so act runs for this one dialog only.
                timer.Stop();
                // If act leaves DialogResult at None, setting Cancel closes the modal dialog, so
                // the blocked click returns and the test goes on.
                try { act(dlg); }
                finally { if (dlg.DialogResult == DialogResult.None) dlg.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
        }

        #endregion

        #region Job 4: effects on a sample stream
        [Fact]
        public void Echo_AddsTheReflectionAtItsTime_AlsoAfterTheBufferWraps_AndPassesWhenDisabled()
        {
            // Stereo 1000 Hz: 0.5 s reflection = 1000 interleaved samples. The history buffer wraps after ~6 s (12100 samples).
            float[] x = Fill(14000, i => i == 0 || i == 12000 ? 1f : 0f);
            // With one reflection, level 0.4 and gain 2, the impulse at 0 comes out as 2·0.6 = 1.2
            // and its reflection 1000 samples later as 2·0.4 = 0.8. The impulse at 12000 checks
            // the same values after the history ring has wrapped.
            var echo = new EchoSampleProvider(Src(x, 1000, 2)) { EchoDepth = 1, EchoLevel = 0.4f, ReflectionTime = 0.5f, Gain = 2f };
            float[] y = ReadAll(echo, x.Length);

            Assert.Equal(1.2f, y[0], 4);        // direct: gain * (1 - level)
            Assert.Equal(0.8f, y[1000], 4);     // echo: gain * level
            Assert.Equal(1.2f, y[12000], 4);
            Assert.Equal(0.8f, y[13000], 4);
            // Between the direct sound and its reflection nothing is added, so y[500] stays 0.
            Assert.Equal(0f, y[500]);

            // Reads of 50 after a first read of 100: the ring is laid out again for 50, so an echo that reaches back past its start is kept.
            float[] x2 = Fill(6300, i => i == 5100 ? 1f : 0f);
            var echo2 = new EchoSampleProvider(Src(x2, 1000, 2)) { EchoDepth = 1, EchoLevel = 0.4f, ReflectionTime = 0.5f, Gain = 2f };
            echo2.Read(new float[100], 0, 100);
            float[] y2 = ReadAll(echo2, 6100, 50);     // y2[i] is sample 100 + i
            // y2[6000] is sample 6100: the reflection of the impulse at 5100, one 1000-sample
            // delay later.
            Assert.Equal(0.8f, y2[6000], 4);

            // With Enabled false the output equals the input, sample for sample.
            var off = new EchoSampleProvider(Src(x, 1000, 2)) { Enabled = false };
            Assert.Equal(x, ReadAll(off, x.Length));
        }

        [Fact]
        public void Reverb_OutputsTheEarlierBlocksAtLevelAndGain_AndPassesWhenDisabled()
        {
            float[] x = Fill(400, i => i / 1000f);
            // Mono ramp x[i] = i/1000 in blocks of 100. Gain 2 times 0.5 keeps the direct sound as
            // x, and gain times level is 1. So y[105] = 0.105 + 0.7·0.005 = 0.1085, and y[305] =
            // 0.305 + 0.1435 + 0.0315 = 0.48.
            var rev = new ReverbSampleProvider(Src(x, 1000, 1)) { ReverbDepth = 2, ReverbLevel = 0.5f, Gain = 2f };
            float[] y = ReadAll(rev, x.Length);

            // the direct sound at gain * 0.5, then block k adds gain * level * (0.7 * block k-1 + 0.3 * block k-2)
            Assert.Equal(x[5], y[5], 5);
            Assert.Equal(x[105] + 0.7f * x[5], y[105], 5);
            Assert.Equal(x[305] + 0.7f * x[205] + 0.3f * x[105], y[305], 5);

            // At an offset into the caller's buffer the same blocks come out; a later, larger read works too.
            var revAt = new ReverbSampleProvider(Src(x, 1000, 1)) { ReverbDepth = 2, ReverbLevel = 0.5f, Gain = 2f };
            // Reads go into offset 50 of a 150-sample buffer, and the two blocks must match the
            // first 200 samples of y.
            var b = new float[150];
            for (int i = 0; i < 200; i += 100)
            {
                revAt.Read(b, 50, 100);
                Assert.Equal(y.Skip(i).Take(100), b.Skip(50));
            }
            // 200 of the 400 source samples remain, so the larger read returns all 200.
            Assert.Equal(200, revAt.Read(new float[200], 0, 200));

            var off = new ReverbSampleProvider(Src(x, 1000, 1)) { Enabled = false };
            Assert.Equal(x, ReadAll(off, x.Length));
        }

        [Fact]
        public void DistortionAndFuzz_ShapeByThresholdLevelAndGain_AndPassWhenDisabled()
        {
            float[] x = Fill(200, i => i % 2 == 0 ? 0.5f : -0.5f);

            // threshold * sign * (1 - e^(-11 * |in|)) + (1 - threshold) * in; the threshold is 0.5 unless set
            float[] d = ReadAll(new DistortionSampleProvider(Src(x, 1000, 2)) { Threshold = 0.25f }, 200);
            Assert.Equal(0.62398f, d[0], 5);
            Assert.Equal(-0.62398f, d[1], 5);
            // At the default threshold of 0.5: 0.5·0.99591 + 0.5·0.5 = 0.74796.
            Assert.Equal(0.74796f, ReadAll(new DistortionSampleProvider(Src(x, 1000, 2)), 200)[0], 5);

            // level * sign * (1 - e^(-gain * |in|)) + (1 - level) * in
            float[] f = ReadAll(new FuzzSampleProvider(Src(x, 1000, 2)) { Gain = 2f, Level = 0.25f }, 200);
            Assert.Equal(0.53303f, f[0], 5);
            Assert.Equal(-0.53303f, f[1], 5);

            Assert.Equal(x, ReadAll(new DistortionSampleProvider(Src(x, 1000, 2)) { Threshold = 0.25f, Enabled = false }, 200));

            // At the end of a file each effect processes only what the source read.
            var atEnd = new Func<ISampleProvider, ISampleProvider>[] { p => new DistortionSampleProvider(p),
                p => new EchoSampleProvider(p), p => new ReverbSampleProvider(p),
                p => { var vw = new VolumeWaveSampleProvider(p); vw.Initialize(); return vw; }, p => new AdsrEnvelopeSampleProvider(p) };
            foreach (var make in atEnd)
            {
                // Each source holds 150 samples. The first read takes 100, and the second must
                // return 50 and leave b[50..99] as the first read left them.
                ISampleProvider fx = make(Src(x.Take(150).ToArray(), 1000, 2));
                var b = new float[100];
                fx.Read(b, 0, 100);
                float[] stale = (float[])b.Clone();
                Assert.Equal(50, fx.Read(b, 0, 100));
                Assert.Equal(stale.Skip(50), b.Skip(50));
            }
            Assert.Equal(x, ReadAll(new FuzzSampleProvider(Src(x, 1000, 2)) { Gain = 2f, Level = 0.25f, Enabled = false }, 200));
        }

        [Fact]
        public void VolumeWave_SquareAlternatesHighAndLowEachHalfWave_AndPassesWhenDisabled()
        {
            float[] x = Fill(200, i => 0.8f);
            // 0.01 s at 1000 Hz stereo = 20 interleaved samples a wave: 10 at WaveHigh, 10 at WaveLow.
            var vw = new VolumeWaveSampleProvider(Src(x, 1000, 2)) { WaveType = FxUtils.WAVE_SQUARE, WaveLength = 0.01f, WaveHigh = 1f, WaveLow = 0.25f };
            // In each use here, Initialize runs after the properties are set and before the first
            // read.
            vw.Initialize();
            float[] y = ReadAll(vw, 200);

            // 0.8 times WaveHigh 1 gives 0.8 for samples 0–9, times WaveLow 0.25 gives 0.2 for
            // samples 10–19, and the square starts high again at 20.
            Assert.Equal(0.8f, y[0], 5);
            Assert.Equal(0.8f, y[9], 5);
            Assert.Equal(0.2f, y[10], 5);
            Assert.Equal(0.2f, y[19], 5);
            Assert.Equal(0.8f, y[20], 5);

            // sine: the envelope runs from WaveLow to WaveHigh
            var sine = new VolumeWaveSampleProvider(Src(Fill(200, i => 1f), 1000, 2)) { WaveType = FxUtils.WAVE_SINE, WaveLength = 0.05f, WaveHigh = 1f, WaveLow = 0.5f };
            sine.Initialize();
            float[] env = ReadAll(sine, 200);
            Assert.Equal(0.5f, env.Min(), 2);
            Assert.Equal(1f, env.Max(), 2);

            var off = new VolumeWaveSampleProvider(Src(x, 1000, 2)) { Enabled = false };
            off.Initialize();
            Assert.Equal(x, ReadAll(off, 200));
        }

        [Fact]
        public void Adsr_RisesToSustainAndEndsAfterRelease_AndPassesWhenDisabled()
        {
            float[] x = Fill(2000, i => 1f);
            // Rates are seconds: 0.01 s at 1000 Hz = 10 frames.
            var adsr = new AdsrEnvelopeSampleProvider(Src(x, 1000, 2)) { Attack = 0.01f, DecayRate = 0.01f, Sustain = 0.5f, Release = 0.01f };
            float[] y = ReadAll(adsr, 200);

            Assert.True(y[0] < 0.2f);
            Assert.Equal(y[0], y[1]);               // one envelope value per frame
            Assert.True(y.Take(40).Max() > 0.9f);   // attack peak
            Assert.Equal(0.5f, y[199], 2);          // sustain

            // Stop starts the release. 200 more samples, 100 frames, outlast the 10-frame release,
            // after which Read returns 0.
            adsr.Stop();
            ReadAll(adsr, 200);
            Assert.Equal(0, adsr.Read(new float[100], 0, 100));    // idle after release: nothing more to play

            var off = new AdsrEnvelopeSampleProvider(Src(x, 1000, 2)) { Enabled = false };
            // Disabled, the first 200 samples pass unchanged.
            Assert.Equal(x.Take(200), ReadAll(off, 200));
        }

        [Fact]
        public void PitchShift_DoublesTheFrequency_AndPassesWhenDisabledOrAtPitch1()
        {
            // A 200 Hz sine at 8000 Hz for 2 s is 16000 samples; the local function makes a fresh
            // generator for each provider.
            ISampleProvider Sine() => new SignalGenerator(8000, 1) { Frequency = 200, Gain = 0.5 }.Take(TimeSpan.FromSeconds(2));
            float[] x = ReadAll(Sine(), 16000, 1000);

            float[] y = ReadAll(new PitchShifterSampleProvider(Sine(), 1024, 8, 2f), 16000, 1000);
            // Crossings are counted from sample 8000 on, the second second. 200 Hz gives about 400
            // there, so the shifted output must give 1.8 to 2.2 times that.
            int zx = ZeroCrossings(x, 8000), zy = ZeroCrossings(y, 8000);
            Assert.InRange(zy, 1.8 * zx, 2.2 * zx);

            // Disabled, or at pitch 1, the output must equal the plain sine.
            Assert.Equal(x, ReadAll(new PitchShifterSampleProvider(Sine(), 1024, 8, 2f) { Enabled = false }, 16000, 1000));
            Assert.Equal(x, ReadAll(new PitchShifterSampleProvider(Sine(), 1024, 8, 1f), 16000, 1000));
        }

        [Fact]
        public void VolumePan_ScalesByVolumeAndPan_AndPassesAtUnityAndCentre()
        {
            float[] x = Fill(200, i => 0.8f);
            var vp = new VolumePanSampleProvider(Src(x, 1000, 2)) { Volume = 0.5f, Pan = 0.5f };
            float[] y = ReadAll(vp, 200);
            Assert.Equal(0.2f, y[0], 5);    // left: 0.8 * 0.5 * (1 - pan)
            Assert.Equal(0.4f, y[1], 5);    // right: 0.8 * 0.5

            // Volume 1 and centre pan leave the signal unchanged.
            Assert.Equal(x, ReadAll(new VolumePanSampleProvider(Src(x, 1000, 2)) { Volume = 1f, Pan = 0f }, 200));
        }

        [Fact]
        public void EQ_BandGainLiftsItsFrequencyByThatManyDb_AndPassesWhenDisabled()
        {
            // Stereo at 44100 Hz: 44100 interleaved samples are half a second, read in ten chunks.
            ISampleProvider Sine(double hz) => new SignalGenerator(44100, 2) { Frequency = hz, Gain = 0.25 };
            float[] x1k = ReadAll(Sine(1000), 44100, 4410);
            float[] x100 = ReadAll(Sine(100), 44100, 4410);

            // Level change in dB, 20·log10 of the RMS ratio between EQ output and plain sine,
            // measured over the second half only, from sample 22050.
            double Db(double hz, float[] x)
            {
                var eq = new EQSampleProvider(Sine(hz)) { Band4 = 12f };   // Band4 is FxUtils.EQFreqBands[3] = 1000 Hz
                return 20 * Math.Log10(Rms(ReadAll(eq, 44100, 4410), 22050) / Rms(x, 22050));
            }
            // A 12 dB lift on the 1000 Hz band must show as 12 dB within 0.1 at 1000 Hz, while 100
            // Hz stays within ±1 dB.
            Assert.Equal(12.0, Db(1000, x1k), 1);
            Assert.InRange(Db(100, x100), -1.0, 1.0);

            Assert.Equal(x1k, ReadAll(new EQSampleProvider(Sine(1000)) { Band4 = 12f, Enabled = false }, 44100, 4410));

            // Band8 (16 kHz) is above half of 22.05 kHz: left out, the output stays finite
            var eq8 = new EQSampleProvider(new SignalGenerator(22050, 2) { Frequency = 1000, Gain = 0.25 }) { Band8 = 10f };
            Assert.All(ReadAll(eq8, 22050, 2205), v => Assert.InRange(v, -1f, 1f));
        }
        #endregion

        #region Job 5: effect and chain models
        [Fact]
        public void NewEffectGet_BuildsEveryTypeWithItsNameDescriptionAndParameterTables()
        {
            for (int type = 0; type < FxUtils.FxNames.Length; type++)
            {
                // For every index into FxNames, the factory gives an effect of that type and name,
                // with a description naming the type and with property-name and range tables of
                // one entry per property.
                FxEffect fx = FxEffect.NewEffectGet(type);
                Assert.Equal(type, fx.FxType);
                Assert.Equal(FxUtils.FxNames[type], fx.Name);
                Assert.Contains("Fx Type: " + FxUtils.FxNames[type], fx.DescriptionGet());
                Assert.Equal(fx.PropertiesCount(), fx.PropertyNamesGet().Length);
                Assert.Equal(fx.PropertiesCount(), fx.PropertyRangesGet().Length);
            }
            Assert.IsType<FxEffectDistortion>(FxEffect.NewEffectGet(FxUtils.FX_DISTORTION));
            Assert.IsType<FxEffectADSR>(FxEffect.NewEffectGet(FxUtils.FX_ADSR));
            // FX_OFF yields no effect.
            Assert.Null(FxEffect.NewEffectGet(FxUtils.FX_OFF));
        }

        [Fact]
        public void Effect_ResetRestoresDefaults_CloneIsIndependent_EqKeepsEnabledOnReset()
        {
            var echo = (FxEffectEcho)FxEffect.NewEffectGet(FxUtils.FX_ECHO);
            echo.Id2 = 7;
            echo.Level = 0.9f;
            echo.Latency = 900;
            // The clone carries Id2 over but has its own Level, so changing the copy leaves the
            // original at 0.9.
            var copy = (FxEffectEcho)echo.Clone();
            copy.Level = 0.1f;
            Assert.Equal(0.9f, echo.Level);
            Assert.Equal(7, copy.Id2);

            // Reset puts Level and Latency back to their defaults.
            echo.Reset();
            Assert.Equal(FxEffectEcho.LevelDefault, echo.Level);
            Assert.Equal(FxEffect.LatencyDefault, echo.Latency);

            var eq = new FxEffectEQ { Band3 = 6f, Enabled = false };
            // Reset zeroes the bands but keeps Enabled as it was, here false.
            eq.Reset();
            Assert.Equal(0f, eq.BandGet(3));
            Assert.False(eq.Enabled);
            // BandSet(8) writes Band8.
            eq.BandSet(8, -4f);
            Assert.Equal(-4f, eq.Band8);
            Assert.Equal(0f, eq.BandGet(0));
        }

        [Fact]
        public void EffectListLookups_FindByIdAndType_OrMinusOneAndNull()
        {
            var list = new List<FxEffect> { FxEffect.NewEffectGet(FxUtils.FX_REVERB), FxEffect.NewEffectGet(FxUtils.FX_ECHO) };
            list[0].Id2 = 11;
            list[1].Id2 = 22;

            // Lookups by Id2 return the effect or null, or its index or -1; EffectTypeFind returns
            // the index of an effect of the given type, or -1.
            Assert.Same(list[1], FxEffect.EffectFind(22, list));
            Assert.Null(FxEffect.EffectFind(33, list));
            Assert.Equal(1, FxEffect.EffectFindIndex(22, list));
            Assert.Equal(-1, FxEffect.EffectFindIndex(33, list));
            Assert.Equal(1, FxEffect.EffectTypeFind(FxUtils.FX_ECHO, list));
            Assert.Equal(-1, FxEffect.EffectTypeFind(FxUtils.FX_EQ, list));
            Assert.Equal(new[] { "Reverb", "Echo" }, FxEffect.EffectNamesGet(list));
            // A null list gives an empty array of names.
            Assert.Empty(FxEffect.EffectNamesGet(null));
        }

        [Fact]
        public void DspChain_CloneAutoNameFindAndDescription()
        {
            var list = new List<FxEffect> { FxEffect.NewEffectGet(FxUtils.FX_REVERB), FxEffect.NewEffectGet(FxUtils.FX_ECHO) };
            list[0].Id2 = 11;
            list[1].Id2 = 22;
            var chain = new DspChain();
            // The chain holds effect ids in play order, here Echo (22) then Reverb (11).
            chain.DspChainList.AddRange(new[] { 22, 11 });

            var copy = (DspChain)chain.Clone();
            // The clone has its own id list: adding 99 to it leaves the original with two.
            copy.DspChainList.Add(99);
            Assert.Equal(2, chain.EffectCount);

            // Names are the chain's effects in order, joined with " +". An id not in the list
            // becomes Not_Found, and an empty chain is named Empty.
            DspChain.AutoNameChain(chain, list);
            Assert.Equal("Echo +Reverb", chain.Name);
            DspChain.AutoNameChain(copy, list);
            Assert.Equal("Echo +Reverb +Not_Found", copy.Name);
            var empty = new DspChain();
            DspChain.AutoNameChain(empty, list);
            Assert.Equal("Empty", empty.Name);

            var chains = new List<DspChain> { empty, chain };
            // A chain is found by its Id2; an id one higher matches neither chain.
            Assert.Same(chain, DspChain.DspChainFind(chain.Id2, chains));
            Assert.Null(DspChain.DspChainFind(chain.Id2 + 1, chains));

            // The description numbers each effect from 1 and reports an unknown id with its value.
            string desc = copy.GetDescription(list);
            Assert.Contains("1. Echo", desc);
            Assert.Contains("2. Reverb", desc);
            Assert.Contains("3. Not found. Id=99", desc);
            Assert.Contains("Empty.", empty.GetDescription(list));
        }

        [Fact]
        public void FxUtils_BandNamesFollowFrequencies_AndValueRules()
        {
            try
            {
                // Setting eight band frequencies rebuilds the band names (60 becomes 60Hz, 16000
                // becomes 16.0kHz), and new EQ effects hand out that same names array.
                FxUtils.EQBandFrequenciesSet(new[] { 60, 250, 500, 1000, 2000, 4000, 8000, 16000 });
                Assert.Equal("60Hz", FxUtils.EQPropNames[0]);
                Assert.Equal("16.0kHz", FxUtils.EQPropNames[7]);
                Assert.Same(FxUtils.EQPropNames, new FxEffectEQ().PropertyNamesGet());
                Assert.Contains("4.0kHz: 0.0", new FxEffectEQ().DescriptionGet());
            }
            finally
            {
                // The frequencies are static, so the defaults are restored as a copy, keeping the
                // defaults array itself apart from later changes.
                FxUtils.EQBandFrequenciesSet((int[])FxUtils.EQFreqBandsDflts.Clone());
            }

            // 50 and -150 come back as 0.95 and -0.85. Infinity is clamped to 1, NaN becomes 0,
            // and 0.3, already in range, passes unchanged.
            Assert.Equal(0.95f, FxUtils.NormalizeTo1toNeg1(50f), 5);
            Assert.Equal(-0.85f, FxUtils.NormalizeTo1toNeg1(-150f), 5);
            Assert.Equal(1f, FxUtils.NormalizeTo1toNeg1(float.PositiveInfinity));
            Assert.Equal(0f, FxUtils.NormalizeTo1toNeg1(float.NaN));
            Assert.Equal(0.3f, FxUtils.NormalizeTo1toNeg1(0.3f));
            // Echo's property 1 is whole-number; its property 0 is not.
            Assert.True(FxUtils.IsPropertyInteger(FxUtils.FX_ECHO, 1));
            Assert.False(FxUtils.IsPropertyInteger(FxUtils.FX_ECHO, 0));
        }
        #endregion

        #region Jobs 1-3: the dialogs
        [Fact]
        public void FxEffectEditor_OpensOnEachType_ChangesTypeEditsResetsAndAutoNames()
        {
            // The block runs on an STA thread, the apartment WinForms forms need.
            UILibDrive.Sta(() =>
            {
                // Shown without a modal loop, the editor must select the type in the combo, label
                // the first parameter with the first property name, show as many of its eight
                // parameter boxes as the effect has properties, and load the first box from
                // ParmFlt1.
                for (int type = 0; type < FxUtils.FxNames.Length; type++)
                {
                    FxEffect fx = FxEffect.NewEffectGet(type);
                    using (var ed = new FxEffectEditor(fx))
                    {
                        ed.Show();
                        Assert.Equal(type, Ctl<ComboBox>(ed, "comboBoxEffectType").SelectedIndex);
                        Assert.Equal(fx.PropertyNamesGet()[0], Ctl<Label>(ed, "lbParmName1").Text);
                        int shown = Enumerable.Range(1, 8).Count(k => Ctl<NumericUpDown>(ed, "numericUpDnParm" + k).Visible);
                        Assert.Equal(fx.PropertiesCount(), shown);
                        Assert.Equal((decimal)fx.ParmFlt1, Ctl<NumericUpDown>(ed, "numericUpDnParm1").Value);
                    }
                }

                using (var ed = new FxEffectEditor(null))   // no effect: a new one of type 0
                {
                    ed.Show();
                    Assert.Equal(0, Ctl<ComboBox>(ed, "comboBoxEffectType").SelectedIndex);
                }

                FxEffect reverb = FxEffect.NewEffectGet(FxUtils.FX_REVERB);
                reverb.Name = "Hall";
                reverb.Id2 = 4321;
                using (var ed = new FxEffectEditor(reverb))
                {
                    ed.Show();
                    // Setting SelectedIndex in code raises the change handler. That replaces
                    // ResultFxEffect with an Echo keeping the old name and id, and label 3 then
                    // shows Echo's third property name.
                    Ctl<ComboBox>(ed, "comboBoxEffectType").SelectedIndex = FxUtils.FX_ECHO;
                    var echo = Assert.IsType<FxEffectEcho>(ed.ResultFxEffect);
                    Assert.Equal("Hall", echo.Name);
                    Assert.Equal(4321, echo.Id2);   // the type changes, the effect keeps its name and id
                    Assert.Equal(FxUtils.EchoPropNames[2], Ctl<Label>(ed, "lbParmName3").Text);

                    // Values set on the boxes go straight into the result: 0.8 to Level and 600 to
                    // Latency.
                    Ctl<NumericUpDown>(ed, "numericUpDnParm1").Value = 0.8m;
                    Ctl<NumericUpDown>(ed, "numericUpDnLatency").Value = 600;
                    Assert.Equal(0.8f, ((FxEffectEcho)ed.ResultFxEffect).Level, 5);
                    Assert.Equal(600f, ed.ResultFxEffect.Latency);

                    // Reset puts the first box back to Echo's default level, and AutoName then
                    // names the effect after its type.
                    Ctl<ToolStripButton>(ed, "toolStripBtReset").PerformClick();
                    Assert.Equal(FxEffectEcho.LevelDefault, (float)Ctl<NumericUpDown>(ed, "numericUpDnParm1").Value);

                    Ctl<ToolStripButton>(ed, "toolStripBtAutoName").PerformClick();
                    Assert.Equal("Echo", ed.ResultFxEffect.Name);

                    // The first parameter of the volume wave is the wave type; WAVE_SQUARE labels
                    // its range and feeds into the auto name.
                    Ctl<ComboBox>(ed, "comboBoxEffectType").SelectedIndex = FxUtils.FX_VOLUMEWAVE;
                    Ctl<NumericUpDown>(ed, "numericUpDnParm1").Value = FxUtils.WAVE_SQUARE;
                    Assert.Equal("Square Wave", Ctl<Label>(ed, "lbParmRange1").Text);
                    Ctl<ToolStripButton>(ed, "toolStripBtAutoName").PerformClick();
                    Assert.Equal("Volume Square Wave", ed.ResultFxEffect.Name);

                    // With no file set, Play only reports that in the base dialog's status label.
                    Ctl<ToolStripButton>(ed, "toolStripBtPlay").PerformClick();
                    Assert.Equal("Audio File is not set. Pick a file.", Base<Label>(ed, "lbStatusMessage").Text);

                    // A file that fails to open: the volume still moves, and the replaced device's late stop leaves the new one
                    ed.AudioFile = Path.Combine(Path.GetTempPath(), "fx-missing.wav");
                    Ctl<ToolStripButton>(ed, "toolStripBtPlay").PerformClick();
                    Assert.Contains("Initialize audio failed", Base<Label>(ed, "lbStatusMessage").Text);
                    Ctl<Button>(ed, "btVolMidway").PerformClick();
                    Assert.Equal("50%", Ctl<Label>(ed, "lbVolume").Text);
                    // The device left by the failed play is kept, and a second play replaces it.
                    // The old device's PlaybackStopped event is then raised through its private
                    // backing delegate, as a late stop would do, and the editor must still hold a
                    // device. The ?. skips the call when nothing subscribed.
                    var first = Ctl<IWavePlayer>(ed, "waveOutDevice");
                    Ctl<ToolStripButton>(ed, "toolStripBtPlay").PerformClick();
                    var stopped = (Delegate)first.GetType().GetField("PlaybackStopped", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(first);
                    stopped?.DynamicInvoke(first, new StoppedEventArgs());
                    Assert.NotNull(Ctl<IWavePlayer>(ed, "waveOutDevice"));
                }
            });
        }

        [Fact]
        public void DspChainEditor_NamesPicksReordersAndAutoNamesTheChain()
        {
            var list = new List<FxEffect> { FxEffect.NewEffectGet(FxUtils.FX_REVERB), FxEffect.NewEffectGet(FxUtils.FX_ECHO), FxEffect.NewEffectGet(FxUtils.FX_FUZZ) };
            // Ids 11, 22 and 33 for Reverb, Echo and Fuzz.
            for (int i = 0; i < list.Count; i++) list[i].Id2 = 11 * (i + 1);
            UILibDrive.Sta(() =>
            {
                using (var ed = new DspChainEditor(null, list))
                {
                    ed.Show();
                    Ctl<TextBox>(ed, "tbName").Text = "Mine";
                    // The result chain takes the name typed into tbName.
                    Assert.Equal("Mine", ed.ResultDspChain.Name);

                    // OnModal is armed before each click, because PerformClick opens the list
                    // dialog modally and returns only after it closes.
                    OnModal<Sollemex.UILib.ListBoxDialog>(d =>
                    {
                        // Picking rows 0 and 2 sets the chain to Reverb and Fuzz, ids 11 and 33,
                        // and the summary lists Fuzz second.
                        d.ListBoxObject.SetSelected(0, true);
                        d.ListBoxObject.SetSelected(2, true);
                        d.OkCanelDlgButtonOKAction();
                    });
                    Ctl<Button>(ed, "btEffectsSet").PerformClick();
                    Assert.Equal(new[] { 11, 33 }, ed.ResultDspChain.DspChainList);
                    Assert.Contains("2. Fuzz", Ctl<TextBox>(ed, "tbSummary").Text);

                    OnModal<Sollemex.UILib.ListBoxDialog>(d => d.DialogResult = DialogResult.Cancel);
                    Ctl<Button>(ed, "btEffectsSet").PerformClick();
                    Assert.Equal(new[] { 11, 33 }, ed.ResultDspChain.DspChainList);   // cancel keeps the chain

                    OnModal<Sollemex.UILib.ListBoxDialog>(d =>
                    {
                        // Row 1 is Fuzz; moving it up gives 33 then 11.
                        d.ListBoxObject.SelectedIndex = 1;
                        d.Controls.OfType<ToolStrip>().First().Items["btUp"].PerformClick();
                        d.OkCanelDlgButtonOKAction();
                    });
                    Ctl<Button>(ed, "btEffectsReorder").PerformClick();
                    Assert.Equal(new[] { 33, 11 }, ed.ResultDspChain.DspChainList);

                    // The auto name follows the new order and is also written back into the name
                    // box.
                    Ctl<Button>(ed, "btAutoName").PerformClick();
                    Assert.Equal("Fuzz +Reverb", ed.ResultDspChain.Name);
                    Assert.Equal("Fuzz +Reverb", Ctl<TextBox>(ed, "tbName").Text);
                }
            });
        }

        [Fact]
        public void EqualizerDialog_SlidersEditTheDefaultEQ_AndCallTheHostCallbacks()
        {
            // A fresh default EQ is made with Band2 at 6 dB for the dialog to load; it is renewed
            // again at the end so these edits stay out of other tests.
            FxUtils.EQEffDfltNewGet();
            FxUtils.EQEffDflt.Band2 = 6f;
            var scrolled = new List<int>();
            int loads = 0, closed = 0;
            UILibDrive.Sta(() =>
            {
                using (var dlg = new EqualizerDialog())
                {
                    // The host callbacks record what the dialog reports: slider ids scrolled, load
                    // requests, the file name a save returns, and the id it closes with.
                    dlg.ControlScrollCallbackHandler = id => scrolled.Add(id);
                    dlg.LoadEQCallbackHandler = () => loads++;
                    dlg.SaveEQCallbackHandler = () => "eq1.xml";
                    dlg.TheCloseRequestCallbackHandler = id => closed = id;
                    dlg.Show();
                    Assert.Equal(120, Ctl<TrackBar>(dlg, "trackBarBand2").Value);      // loaded: (6 + 30) / 60 * 200
                    Assert.Equal("6.0", Ctl<Label>(dlg, "lbValue2").Text);

                    var bar3 = Ctl<TrackBar>(dlg, "trackBarBand3");
                    // Setting Value does not raise Scroll, so OnScroll is invoked by reflection;
                    // position 150 of 200 maps to 150/200·60 − 30 = 15 dB.
                    bar3.Value = 150;
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bar3, new object[] { EventArgs.Empty });
                    Assert.Equal(15f, FxUtils.EQEffDflt.Band3, 4);
                    Assert.Equal("15.0", Ctl<Label>(dlg, "lbValue3").Text);
                    // The pulse handler is called directly, twice, in place of the timer.
                    Call(dlg, "timerAppPulse_Tick", dlg, EventArgs.Empty);
                    Assert.Empty(scrolled);                                             // waits until the slider rests
                    Call(dlg, "timerAppPulse_Tick", dlg, EventArgs.Empty);
                    Assert.Equal(new[] { 3 }, scrolled);

                    // Centre sets band 2 to 0 dB, which is slider position (0 + 30)/60·200 = 100.
                    Ctl<Button>(dlg, "btCenter2").PerformClick();
                    Assert.Equal(0f, FxUtils.EQEffDflt.Band2);
                    Assert.Equal(100, Ctl<TrackBar>(dlg, "trackBarBand2").Value);

                    // The enable button flips the default EQ's Enabled, reports id 9 through the
                    // scroll callback and relabels itself.
                    Ctl<ToolStripButton>(dlg, "toolStripBtEnable").PerformClick();
                    Assert.False(FxUtils.EQEffDflt.Enabled);
                    Assert.Equal(9, scrolled.Last());
                    Assert.Equal("Disabled", Ctl<ToolStripButton>(dlg, "toolStripBtEnable").Text);

                    // Load calls its callback once, and Save shows the name its callback returned
                    // in the status label.
                    Ctl<ToolStripButton>(dlg, "toolStripBtLoadEQ").PerformClick();
                    Ctl<ToolStripButton>(dlg, "toolStripBtSaveEQ").PerformClick();
                    Assert.Equal(1, loads);
                    Assert.Equal("eq1.xml", Base<Label>(dlg, "lbStatusMessage").Text);

                    // OK reports the close through TheCloseRequestCallbackHandler with the id
                    // asserted below.
                    dlg.OkCanelDlgButtonOKAction();
                    Assert.Equal(888888, closed);
                }
            });
            FxUtils.EQEffDfltNewGet();
        }
        #endregion
    }
}
