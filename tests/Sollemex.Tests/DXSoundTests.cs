/*
 * Exercises the DirectSound-based sound system end to end. Each test builds SoundItems, wraps them
 * in a SoundList on a fresh PlayerPlugin and starts playback, which runs on its own threads while
 * the test thread polls the player's public state. Run and Watch turn that polling into the
 * sequence of item indexes played. Playing and DeviceBuffer reach through private fields, via
 * DXSoundModelKit.Get, to the per-item SoundBufferThreadCB and to the device buffer whose status,
 * volume and effects are asserted. SoundDXManager and NAudioManager settings are static, so the
 * constructor resets them before every test, and tests that change output groups or effects
 * restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DirectX.DirectSound;
using NAudio.Wave;
using Sollemex.DXSound;
using Sollemex.DXSoundBase;
using Sollemex.Utils;
using Sollemex.UtilsBase;
using Xunit;

namespace Sollemex.Tests
{
    // SoundDXManager's state is static: every test class that starts it joins this collection.
    [CollectionDefinition("DXSound")]
    public class DXSoundCollection { }

    // The sound system on the DirectSound stand-in, PlayerPlugin playback, per-item
    // processing in SoundBufferThread and the NAudio (Windows-only) error paths.
    [Collection("DXSound")]
    public class DXSoundTests
    {
        /// <summary>
        /// Static because the callback set in the constructor is static; every access locks the
        /// list, so the callback and the test thread never touch it at the same time.
        /// </summary>
        static readonly List<string> messages = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test and undoes the
        /// static settings earlier tests changed: master volume control on, default device as
        /// fallback, unmuted, item volume 1000. Each message is stored as severity, then a space,
        /// then text, which the NAudio test relies on with StartsWith.
        /// </summary>
        public DXSoundTests()
        {
            DXSoundModelKit.Start();
            NAudioManager.MessageUICallbackHandler = (msg, sev, log) => { lock (messages) messages.Add(sev + " " + msg); };
            SoundDXManager.ApplyVolumeAsMasterControl = true;
            SoundDXManager.TryDefaultDeviceAsAlternate = true;
            SoundDXManager.IsMuted = false;
            SoundItemProperties.volume = 1000;
        }

        /// <summary>
        /// Makes a SoundItem for one file, marked DirectX-capable and set to the DX format; setting
        /// FORMAT_MP instead gives the NAudio driver, as the last test shows.
        /// </summary>
        static SoundItem Item(string file)
        {
            SoundItem si = new SoundItem();
            si.SoundFile = file;
            si.SetDirectXCapable();
            si.Format = SoundItem.FORMAT_DX;
            return si;
        }

        /// <summary>
        /// Puts the items, in the order given, into a new SoundList on a new player; the indexes
        /// passed to Play and read from CurrentPlayingIndex are positions in this array.
        /// </summary>
        static PlayerPlugin Player(params SoundItem[] items)
        {
            SoundList list = new SoundList();
            list.soundItems.AddRange(items);
            PlayerPlugin player = new PlayerPlugin();
            player.CurrSoundList = list;
            return player;
        }

        // Runs until the player has been COMPLETED for 300 ms (or the timeout); returns the item
        // indexes in play order and, in seen, every PlayerState met on the way.
        static List<int> Run(PlayerPlugin player, int start, int timeoutMs, List<int> seen = null)
        {
            player.Play(start);
            return Watch(player, timeoutMs, seen);
        }

        /// <summary>
        /// Polls every 5 ms. The first pass records the starting index. After that, an index is
        /// added only when AutoPlayIndexChanged is set, and the flag is cleared at once so each
        /// advance counts once, even when the same index plays again (repeat gives 0,1,0,1).
        /// COMPLETED must persist for more than 300 ms to end the watch, and any other state resets
        /// doneSince, so a brief COMPLETED between items does not cut the run short. On timeout it
        /// returns what was recorded so far.
        /// </summary>
        static List<int> Watch(PlayerPlugin player, int timeoutMs, List<int> seen = null)
        {
            List<int> order = new List<int>();
            Stopwatch sw = Stopwatch.StartNew();
            long doneSince = -1;
            while (sw.ElapsedMilliseconds < timeoutMs)
            {
                bool changed = player.AutoPlayIndexChanged;
                if (changed)
                    player.AutoPlayIndexChanged = false;
                int idx = player.CurrentPlayingIndex;
                if (changed || order.Count == 0)
                    order.Add(idx);
                if (seen != null && !seen.Contains(player.PlayerState))
                    seen.Add(player.PlayerState);
                if (player.PlayerState == PlayerPlugin.STATE_COMPLETED)
                {
                    if (doneSince < 0) doneSince = sw.ElapsedMilliseconds;
                    if (sw.ElapsedMilliseconds - doneSince > 300) break;
                }
                else
                    doneSince = -1;
                Thread.Sleep(5);
            }
            return order;
        }

        /// <summary>
        /// Reads the player's private playingSndBuffs list and returns its first entry; indexing an
        /// empty list throws, so it is only called while an item is playing.
        /// </summary>
        static SoundBufferThreadCB Playing(PlayerPlugin player)
        {
            return (DXSoundModelKit.Get<List<SoundBufferThreadCB>>(player, "playingSndBuffs"))[0];
        }

        // The stand-in's buffer under the playing item: SoundBufferThread -> SecondaryBufferDX -> SecondaryBuffer.
        static SecondaryBuffer DeviceBuffer(PlayerPlugin player)
        {
            return DXSoundModelKit.Get<SecondaryBuffer>(DXSoundModelKit.Get<object>(Playing(player).SndBuffThread, "secondaryBuffer"), "secondaryBuffer");
        }

        /// <summary>
        /// Polls cond every 5 ms for up to timeoutMs, then asserts it once more, so a condition
        /// that never becomes true fails the test instead of returning quietly.
        /// </summary>
        static void WaitFor(Func<bool> cond, int timeoutMs = 3000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!cond() && sw.ElapsedMilliseconds < timeoutMs)
                Thread.Sleep(5);
            Assert.True(cond());
        }

        [Fact]
        public void SoundSystem_AcquiresStandInDevices_DefaultAndOutputGroups()
        {
            // At least one device is known, and device 0 is initialized and is the default.
            Assert.True(SoundDXManager.SoundDeviceAttrs.Count >= 1);
            Assert.True(SoundDXManager.IsDeviceInitialized(0));
            Assert.Equal(0, SoundDXManager.DefaultDeviceIndex);

            // An unknown device falls back to the default, or is refused when that is switched off.
            Assert.Equal(0, SoundDXManager.VerifyValidDevice(9));
            // With the fallback off, index 9 becomes NOT_FOUND and SetDefaultDevice refuses it,
            // leaving the default at 0; the constructor switches the fallback back on for later
            // tests.
            SoundDXManager.TryDefaultDeviceAsAlternate = false;
            Assert.Equal(SoundDXManager.NOT_FOUND, SoundDXManager.VerifyValidDevice(9));
            Assert.False(SoundDXManager.SetDefaultDevice(9));
            Assert.Equal(0, SoundDXManager.DefaultDeviceIndex);

            // Two devices whose short names match one endpoint: each endpoint names one device only.
            List<DeviceAttrs> devs = new List<DeviceAttrs> { new DeviceAttrs(), new DeviceAttrs() };
            List<string> shortNames = new List<string> { "Speakers (USB Audio", "Speakers (USB Audio" };
            // Both calls pass the same friendly name, and both short names match it. The result
            // shows the first call filled device 0 and the second filled device 1 rather than
            // device 0 again.
            NAudioManager.ReplaceWithFriendlyName("Speakers (USB Audio Device)", "guid1", devs, shortNames);
            NAudioManager.ReplaceWithFriendlyName("Speakers (USB Audio Device)", "guid2", devs, shortNames);
            Assert.Equal(new[] { "guid1", "guid2" }, devs.Select(d => d.DriverGuid).ToArray());

            // outputGroups is static: it is swapped for a test list here and put back in finally
            // whatever the asserts do.
            List<OutputGroup> saved = SoundDXManager.outputGroups;
            try
            {
                SoundDXManager.outputGroups = new List<OutputGroup>();
                // An empty list has no valid default group, and one group makes it valid. For the
                // out-of-range index 3, OutputGroupVerifyValidIndex reports NOT_FOUND while
                // VerifyValidOutputGroup falls back to DefaultOutput.
                Assert.False(SoundDXManager.IsOutputGroupDefaultValid);
                SoundDXManager.outputGroups.Add(new OutputGroup());
                Assert.True(SoundDXManager.IsOutputGroupDefaultValid);
                Assert.Equal(SoundDXManager.NOT_FOUND, SoundDXManager.OutputGroupVerifyValidIndex(3));
                Assert.Equal(SoundDXManager.DefaultOutput, SoundDXManager.VerifyValidOutputGroup(3));
            }
            finally
            {
                SoundDXManager.outputGroups = saved;
            }
        }

        [Fact]
        public void Player_PlaysFromItemNInOrderWrappingRound_EachToItsEnd()
        {
            PlayerPlugin player = Player(Item(DXSoundModelKit.Wav("w0", 300)), Item(DXSoundModelKit.Wav("w1", 300)), Item(DXSoundModelKit.Wav("w2", 300)));
            Stopwatch sw = Stopwatch.StartNew();
            // Starting at item 1 of three plays 1 and 2, then wraps to 0 before the run ends.
            List<int> order = Run(player, 1, 8000);
            Assert.Equal(new List<int> { 1, 2, 0 }, order);
            Assert.True(player.PlaylistRunEnded);
            Assert.Equal(PlayerPlugin.STATE_COMPLETED, player.PlayerState);
            Assert.False(player.IsPlayerInUse);
            // Every item plays its whole length, not one pulse of it.
            Assert.True(sw.ElapsedMilliseconds >= 850, "elapsed " + sw.ElapsedMilliseconds);
        }

        [Fact]
        public void Player_RepeatNumber_SingleItemMode_AndLoop()
        {
            PlayerPlugin player = Player(Item(DXSoundModelKit.Wav("r0", 200)), Item(DXSoundModelKit.Wav("r1", 200)));
            // With a repeat number of 2, the two-item list plays through twice.
            player.PlaylistRepeatNumber = 2;
            Assert.Equal(new List<int> { 0, 1, 0, 1 }, Run(player, 0, 8000));

            player.PlaylistRepeatNumber = 1;
            // Single-item mode plays only the start item and then ends the run.
            player.IsSingleItemPlayMode = true;
            Assert.Equal(new List<int> { 1 }, Run(player, 1, 4000));
            Assert.True(player.PlaylistRunEnded);

            player.IsSingleItemPlayMode = false;
            // A looping list never completes, so Run returns at its 1500 ms timeout. With 200 ms
            // items that gives about seven advances, of which the first four are checked;
            // ForceStop then ends the run.
            player.PlaylistLoop = true;
            List<int> order = Run(player, 1, 1500);
            Assert.Equal(new List<int> { 1, 0, 1, 0 }, order.GetRange(0, 4));
            Assert.False(player.PlaylistRunEnded);
            player.ForceStop();
            Assert.Equal(PlayerPlugin.STATE_COMPLETED, player.PlayerState);
        }

        [Fact]
        public void Player_ApplyDelay_WaitsInDelayBeforeTheRunEnds()
        {
            PlayerPlugin player = Player(Item(DXSoundModelKit.Wav("d0", 200)));
            // One 200 ms item plus a 600 ms list delay: the watch must meet STATE_INDELAY, and the
            // whole run must take at least 800 ms.
            player.PlaylistApplyDelay = true;
            player.PlaylistDelayMillisec = 600;
            List<int> seen = new List<int>();
            Stopwatch sw = Stopwatch.StartNew();
            Run(player, 0, 5000, seen);
            Assert.Contains(PlayerPlugin.STATE_INDELAY, seen);
            Assert.True(player.PlaylistRunEnded);
            Assert.True(sw.ElapsedMilliseconds >= 800, "elapsed " + sw.ElapsedMilliseconds);
        }

        [Fact]
        public void Player_MissingFile_IsPassedOver_AFileThatIsNoWavCompletes()
        {
            // absent.wav is never written, yet its index still appears in the play order, and the
            // run ends normally.
            PlayerPlugin player = Player(Item(DXSoundModelKit.Wav("m0", 200)), Item(Path.Combine(DXSoundModelKit.Dir, "absent.wav")), Item(DXSoundModelKit.Wav("m2", 200)));
            Assert.Equal(new List<int> { 0, 1, 2 }, Run(player, 0, 4000));
            Assert.True(player.PlaylistRunEnded);
            // The same when the missing item is the last before the delay that ends the run.
            player = Player(Item(DXSoundModelKit.Wav("m0", 200)), Item(Path.Combine(DXSoundModelKit.Dir, "absent.wav")));
            player.PlaylistApplyDelay = true;
            player.PlaylistDelayMillisec = 100;
            Run(player, 0, 4000);
            Assert.True(player.PlaylistRunEnded);

            // A .wav that is not a WAV gets no buffer: its run completes and the list goes on.
            string broken = Path.Combine(DXSoundModelKit.Dir, "broken.wav");
            File.WriteAllText(broken, "not a wave file");
            player = Player(Item(DXSoundModelKit.Wav("m0", 200)), Item(broken), Item(DXSoundModelKit.Wav("m2", 200)));
            Assert.Equal(new List<int> { 0, 1, 2 }, Run(player, 0, 6000));
            Assert.True(player.PlaylistRunEnded);
        }

        [Fact]
        public void Control_PauseResumePositionVolumeMuteAndStop()
        {
            // A 4000 ms file leaves time for every control step before it ends. BufferPositionMark
            // is compared in the same units PositionSet takes.
            PlayerPlugin player = Player(Item(DXSoundModelKit.Wav("c0", 4000)));
            player.Play(0);
            WaitFor(() => player.BufferPositionMark() > 200);

            player.Pause();
            Assert.Equal(PlayerPlugin.STATE_PAUSED, player.PlayerState);
            // Pause is checked two ways: the device buffer stops, and the position then stays the
            // same over 200 ms.
            WaitFor(() => !DeviceBuffer(player).Status.Playing);
            int pausedAt = player.BufferPositionMark();
            Thread.Sleep(200);
            Assert.Equal(pausedAt, player.BufferPositionMark());
            player.Resume();
            Assert.Equal(PlayerPlugin.STATE_PLAYING, player.PlayerState);
            // After Resume, the position must move at least 100 past where it paused.
            WaitFor(() => player.BufferPositionMark() > pausedAt + 100);

            player.PositionSet(2000);
            WaitFor(() => player.BufferPositionMark() >= 2000);
            Assert.StartsWith(":02", player.BufferPositionText);

            // Volume 500 of 1000 is half amplitude: 20·log10(0.5) = -6.02 dB, which DirectSound
            // holds in hundredths of a decibel as -602.
            player.VolumeSet(500);
            WaitFor(() => DeviceBuffer(player).Volume == -602);
            // Muting drives the buffer to -10000, DirectSound's lowest volume, and unmuting
            // restores the -602 set before.
            player.Mute(true);
            Assert.True(NAudioManager.IsMuted);
            Assert.Equal(-10000, DeviceBuffer(player).Volume);
            player.Mute(false);
            Assert.Equal(-602, DeviceBuffer(player).Volume);

            // The callback object is taken before ForceStop so its thread can still be waited on
            // after the stop.
            SoundBufferThreadCB cb = Playing(player);
            player.ForceStop();
            Assert.Equal(PlayerPlugin.STATE_COMPLETED, player.PlayerState);
            // The stop must end the item's thread and reset the position to 0.
            WaitFor(() => !cb.ThreadObject.IsAlive);
            Assert.Equal(0, player.BufferPositionMark());
        }

        [Fact]
        public void Item_StartAndEndMarkers_BoundWhatPlays()
        {
            SoundItem si = Item(DXSoundModelKit.Wav("k0", 1500));
            // With the start at 500 and the end at 800 of a 1500 ms file, the first nonzero
            // position seen must lie in 500–650 and the highest in 780–1000; the slack covers the
            // 5 ms polling.
            si.MarkerStart.Apply = true;
            si.MarkerStart.At = 500;
            si.MarkerEnd.Apply = true;
            si.MarkerEnd.At = 800;
            PlayerPlugin player = Player(si);
            player.Play(0);
            int first = -1, last = 0;
            Stopwatch sw = Stopwatch.StartNew();
            while (player.PlayerState != PlayerPlugin.STATE_COMPLETED && sw.ElapsedMilliseconds < 4000)
            {
                int pos = player.BufferPositionMark();
                if (pos > 0 && first < 0) first = pos;
                last = Math.Max(last, pos);
                Thread.Sleep(5);
            }
            Assert.InRange(first, 500, 650);
            Assert.InRange(last, 780, 1000);
        }

        [Fact]
        public void Item_FadeInThenFadeOut_MoveTheVolumeAtTheMarkerSpeed()
        {
            // Master volume control is turned off for this test only; the constructor turns it
            // back on for the next test.
            SoundDXManager.ApplyVolumeAsMasterControl = false;
            SoundItem si = Item(DXSoundModelKit.Wav("f0", 3000));
            si.Volume = 100;
            // Fades in from the item volume of 100 up to 1000 at speed 200, then at 1500 ms fades
            // out to 200 at the same speed.
            si.Markers.Add(new Marker { MarkerType = Marker.FADE_IN, At = 0, Volume = 1000, Speed = 200, Apply = true });
            si.Markers.Add(new Marker { MarkerType = Marker.FADE_OUT, At = 1500, Volume = 200, Speed = 200, Apply = true });
            PlayerPlugin player = Player(si);
            player.Play(0);
            SoundBufferThreadCB cb = Playing(player);
            WaitFor(() => cb.IsPlaying);
            Assert.True(cb.Volume < 500, "fade-in starts at the item's volume: " + cb.Volume);
            // Buffer volume 0 is full level (1000) and must be reached before the 1500 ms fade-out
            // marker. After the fade-out, 200 of 1000 is 20·log10(0.2) ≈ -13.98 dB, held as -1397.
            WaitFor(() => DeviceBuffer(player).Volume == 0, 2000);
            Assert.True(cb.PositionTimeSpan.TotalMilliseconds < 1500);
            WaitFor(() => DeviceBuffer(player).Volume == -1397, 2500);
            Assert.Equal(200, cb.Volume);
            player.ForceStop();
        }

        [Fact]
        public void Item_PreAndPostDelay_MultiPlayAndLooping()
        {
            SoundItem si = Item(DXSoundModelKit.Wav("p0", 300));
            // A 400 ms pre-delay and a 300 ms post-delay around a 300 ms file make at least 1000
            // ms. During the pre-delay the item is in STATE_INDELAY and not yet playing.
            si.UsePreDelay = true;
            si.PreDelay = 400;
            si.UsePostDelay = true;
            si.PostDelay = 300;
            PlayerPlugin player = Player(si);
            Stopwatch sw = Stopwatch.StartNew();
            player.Play(0);
            SoundBufferThreadCB cb = Playing(player);
            WaitFor(() => cb.StateGet() == PlayerPlugin.STATE_INDELAY);
            Assert.False(cb.IsPlaying);
            // Watch rather than Run, because Play was already called.
            Watch(player, 4000);
            Assert.True(sw.ElapsedMilliseconds >= 1000, "delays elapsed " + sw.ElapsedMilliseconds);

            SoundItem multi = Item(DXSoundModelKit.Wav("p1", 300));
            // Three plays of a 300 ms file take 900 ms; 850 ms allows for timing slack.
            multi.IsMultiPlay = true;
            multi.PlayMultipler = 3;
            sw.Restart();
            Run(Player(multi), 0, 5000);
            Assert.True(sw.ElapsedMilliseconds >= 850, "multi-play elapsed " + sw.ElapsedMilliseconds);

            SoundItem loop = Item(DXSoundModelKit.Wav("p2", 200));
            // A looping 200 ms item must still be PLAYING after 900 ms, both in the player and in
            // the item's own state, until ForceStop.
            loop.Looping = true;
            PlayerPlugin looper = Player(loop);
            looper.Play(0);
            Thread.Sleep(900);
            Assert.Equal(PlayerPlugin.STATE_PLAYING, looper.PlayerState);
            Assert.Equal(PlayerPlugin.STATE_PLAYING, Playing(looper).StateGet());
            looper.ForceStop();
        }

        [Fact]
        public void Item_WithEffects_PlaysWithThemOnItsBuffer()
        {
            SoundItem si = Item(DXSoundModelKit.Wav("e0", 1000));
            // Feedback 30 and RightDelay 300 are read back from the device buffer's echo effect,
            // which shows the item's settings reached the buffer.
            SiEcho echo = new SiEcho { WetDryMix = 40, Feedback = 30, LeftDelay = 200, RightDelay = 300, PanDelay = 1 };
            si.siEffects.Add(echo);
            // ApplyFxEffects is static; it is switched on only inside try and set false again in
            // finally, so other tests run without effects.
            SoundDXManager.ApplyFxEffects = true;
            try
            {
                PlayerPlugin player = Player(si);
                player.Play(0);
                WaitFor(() => Playing(player).IsPlaying);
                // GetEffects(0) returns the buffer's first effect; cast to EchoEffect, its
                // AllParameters holds the settings actually applied.
                EffectsEcho onBuffer = (EffectsEcho)((EchoEffect)DeviceBuffer(player).GetEffects(0)).AllParameters;
                Assert.Equal(30f, onBuffer.Feedback);
                Assert.Equal(300f, onBuffer.RightDelay);
                player.ForceStop();
            }
            finally
            {
                SoundDXManager.ApplyFxEffects = false;
            }
        }

        [Fact]
        public void NAudioPath_ReportsItsFailuresThroughTheHost()
        {
            SoundItem si = Item(DXSoundModelKit.Wav("n0", 300));
            si.Format = SoundItem.FORMAT_MP;
            Assert.Equal(SoundDriverType.NAudio, si.Driver);
            // Earlier messages are cleared so only this run's messages are searched.
            lock (messages) messages.Clear();
            PlayerPlugin player = Player(si);
            List<OutputGroup> saved = SoundDXManager.outputGroups;
            // A single output group mapping to device 0 is installed for this run and restored in
            // finally.
            SoundDXManager.outputGroups = new List<OutputGroup> { new OutputGroup { devices = new int[] { 0 } } };
            try
            {
                // Output group 0 -> device 0, unknown to NAudio -> the default device; the buffer then fails.
                player.Play(0);
                WaitFor(() => { lock (messages) return messages.Exists(m => m.Contains("Initialize audio failed")); });
                // Each stored message starts with its severity (see the constructor), so this
                // checks that the invalid-device message was reported as an Error.
                lock (messages) Assert.StartsWith(Severity.Error.ToString(), messages.Find(m => m.Contains("Requested device is invalid")));
                player.ForceStop();
            }
            finally
            {
                SoundDXManager.outputGroups = saved;
            }
        }
    }
}
