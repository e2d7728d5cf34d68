/*
 * Exercises the Sollemex utility library through xUnit facts, each of which builds its own
 * objects, temporary files or loopback sockets and then asserts on the results. Three private
 * helpers support them: TempDir makes a fresh directory under the system temp path, WaitFor polls
 * a condition until it holds or a deadline passes, and FreePort asks the OS for an unused loopback
 * TCP port. Several facts change static settings such as IPCCue.RemoteClients,
 * SystemInfo.CdromDriveLetter and the CommandKey names and string mode, and set them back
 * afterwards, some inside finally blocks. Timer and thread facts use sleeps and polling, so their
 * timing checks are loose ranges or lower bounds rather than exact values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Sollemex.Utils;
using Sollemex.UtilsBase;
using Xunit;

namespace Sollemex.Tests
{
    /// <summary>Utils: IPC, text and file helpers, timers, CD data and the other base utilities.</summary>
    public class UtilsTests
    {
        /// <summary>
        /// Each call returns a new directory, because the GUID in "N" format is 32 hex digits with
        /// no hyphens; facts therefore never share files. The directories are left in place
        /// afterwards.
        /// </summary>
        static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "utils" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Polls every 20 ms until cond is true or ms milliseconds pass. The last cond() call means
        /// the result reflects the state at return, so a condition that turns true right at the
        /// deadline still counts; the default 5000 ms allows about 250 polls.
        /// </summary>
        static bool WaitFor(Func<bool> cond, int ms = 5000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (!cond() && DateTime.Now < until) Thread.Sleep(20);
            return cond();
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose a free port. The port is read from LocalEndpoint,
        /// and the listener is then stopped so the caller can bind that port itself.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // Job 1: IPC client rules; IPCComms between two instances on 127.0.0.1.
        [Fact]
        public void UtilsIpc_ClientRulesAndCommsBetweenTwoInstances()
        {
            // Per these asserts, the valid client range starts at 49152 and includes 65535, while
            // 49151, just below the start, is rejected.
            Assert.True(IPCClient.IsPortNumberInValidRange(49152));
            Assert.True(IPCClient.IsPortNumberInValidRange(65535));
            Assert.False(IPCClient.IsPortNumberInValidRange(49151));
            Assert.True(IPCComms.IsIPAddressValid("127.0.0.1"));
            // This address has an octet above 255 and only three parts.
            Assert.False(IPCComms.IsIPAddressValid("300.1.1"));
            Assert.Equal("127.0.0.1", IPCComms.LocalHostIPAddressGet());

            // Both ports fall in the valid range. Each client gets its own Id2, which the lookups
            // below depend on.
            var clients = new List<IPCClient> { new IPCClient { ClientPort = 52101 }, new IPCClient { ClientPort = 52102 } };
            Assert.Equal(1, IPCClient.FindIndexInListById(clients, clients[1].Id2));
            Assert.Same(clients[0], IPCClient.FindInListById(clients, clients[0].Id2));
            // An id that matches no client returns null rather than throwing.
            Assert.Null(IPCClient.FindInListById(clients, -5));
            // Two separate instances are used here, so this compares fixed sizes rather than the
            // state of one object.
            Assert.Equal(new IPCComms().receivedMsgs.Length - 1, new IPCComms().receivedMsgCtr.MaxValue);   // the counter's top is the last slot

            // The configurations are mirrored: each instance's own client is the other's remote
            // client, so what a sends is addressed to the client b is set up as.
            var a = new IPCComms { IPCClientConfig = clients[0], IPCRemoteClientConfig = clients[1] };
            var b = new IPCComms { IPCClientConfig = clients[1], IPCRemoteClientConfig = clients[0] };
            try
            {
                // Both instances are initialized before any check, so the finally block closes two
                // initialized objects on either path.
                bool okA = a.Initialize(), okB = b.Initialize();
                if (!okA)
                {
                    // Mono/Linux: UdpClient.AllowNatTraversal is Windows-only, so Initialize reports the failure.
                    Assert.True(a.ErrorOccurred);
                    Assert.False(a.IsInitialized);
                    Assert.NotEqual("", a.ErrorMessage);
                    a.Send("x");    // no remote end point was made
                    Assert.StartsWith("Error on IPC Send", a.ErrorMessage);
                    Assert.Empty(a.ReceivedMsgsCollectAndReset());
                    // This early return still runs the finally block, so both instances are
                    // closed.
                    return;
                }
                Assert.True(okB);
                // b must be listening before a sends. The 100 ms sleep gives the listener time to
                // start, because messages sent earlier could be missed.
                b.ListenerStart();
                Thread.Sleep(100);
                // The padding around the command is stripped on receipt, as the collected strings
                // below show.
                a.Send("  RunScript 3  ");
                a.Send("Stop");
                // Delivery is asynchronous, so the fact polls the receive counter until both
                // messages arrive instead of reading the buffer at once.
                Assert.True(WaitFor(() => b.receivedMsgCtr.Value == 2));
                Assert.Equal(new[] { "RunScript 3", "Stop" }, b.ReceivedMsgsCollectAndReset());
                // Collecting also resets the buffer, so a second call right after returns nothing.
                Assert.Empty(b.ReceivedMsgsCollectAndReset());
            }
            finally
            {
                a.Close();
                b.Close();
            }
            // Close also clears IsInitialized.
            Assert.False(a.IsInitialized);
        }

        // Job 2: first non-blank line, decrypted with the Password, split into parameters.
        [Fact]
        public void UtilsTextLineParser_ReadDecryptParse()
        {
            string file = Path.Combine(TempDir(), "cmd.txt");
            // The cipher text is made with the same password the parser will use, so decryption
            // should yield the plain command.
            string secret = new EcdcUtil("pw1").Ec("RunScript 42 Loud");
            // Two blank or whitespace lines come before the cipher line and another line follows
            // it. The read is expected to skip the blanks and keep only the first non-blank line.
            File.WriteAllText(file, "\r\n   \r\n" + secret + "\r\nignored line\r\n");

            TextLineParser.Password = "pw1";
            var p = new TextLineParser();
            p.ReadTextLineFromFile(file);
            // Reading does not decrypt; TextLine holds the raw cipher text until TextLineDecrypt
            // is called.
            Assert.Equal(secret, p.TextLine);
            p.TextLineDecrypt();
            // Parse splits on whitespace, so "RunScript 42 Loud" becomes parameters 0 to 2:
            // "RunScript", "42" and "Loud".
            p.Parse();
            Assert.Equal("RunScript", p.ParmGet(0));
            Assert.Equal(42, p.ParmIntegerValueGet(1));
            // -1 is the result both for a non-numeric parameter and for an index past the end, so
            // a caller cannot tell these two cases apart from the value.
            Assert.Equal(-1, p.ParmIntegerValueGet(2));    // not a number
            Assert.Equal("", p.ParmGet(5));                // past the end
            Assert.Equal(-1, p.ParmIntegerValueGet(5));

            // Without a password the line is left as read; a line that is no cipher text stays too.
            TextLineParser.Password = "";
            // Password is static, so clearing it applies to every parser, including q.
            var q = new TextLineParser { TextLine = secret };
            q.TextLineDecrypt();
            Assert.Equal(secret, q.TextLine);
            TextLineParser.Password = "pw1";
            q.TextLine = "Play 1";
            q.TextLineDecrypt();
            // With the password set again, plain text that is not valid cipher text is left
            // unchanged rather than blanked.
            Assert.Equal("Play 1", q.TextLine);
            q.Parse();
            // "Play 1" splits into two parameters.
            Assert.Equal(2, q.ParmsArray.Length);
        }

        // Job 3: strings and bytes, with and without a password.
        [Fact]
        public void UtilsEcdc_EncryptDecrypt()
        {
            var e1 = new EcdcUtil("secret");
            // A given password turns the same plain text into cipher text that only that password
            // reverses, as the next three asserts check.
            string c = e1.Ec("Hello, Sollemex");
            Assert.NotEqual("Hello, Sollemex", c);
            Assert.Equal("Hello, Sollemex", new EcdcUtil("secret").Dc(c));   // the same password decrypts
            Assert.NotEqual("Hello, Sollemex", new EcdcUtil("other").Dc(c));
            // A different password gives different cipher text, so the key depends on the
            // password.
            Assert.NotEqual(c, new EcdcUtil("other").Ec("Hello, Sollemex"));

            byte[] data = { 0, 1, 2, 250, 251 };
            // The byte overloads round-trip every value, including 0 and values near 255.
            Assert.Equal(data, e1.Dc(e1.Ec(data)));

            var plain = new EcdcUtil(true);   // no password: the shared random key
            Assert.Equal("abc", plain.Dc(plain.Ec("abc")));
            // An instance built with false decrypts what the true instance encrypted, so without a
            // password the flag does not change the key.
            Assert.Equal("abc", new EcdcUtil(false).Dc(plain.Ec("abc")));
            // Empty input gives empty output instead of cipher text for nothing.
            Assert.Equal("", plain.Ec(""));
            // Text that is not base64 decrypts to "" rather than throwing, so string cipher text
            // is expected to be base64.
            Assert.Equal("", plain.Dc("not base64 !"));
            // A null array gives an empty array.
            Assert.Empty(plain.Dc((byte[])null));
        }

        // Job 4: StartWatching on its own thread calls FileWatcherHandler when the file changes.
        [Fact]
        public void UtilsFileWatcher_NotifiesOnChange()
        {
            string file = Path.Combine(TempDir(), "watch.txt");
            // A short SleepInterval keeps the watch loop polling quickly, so the waits below can
            // stay short.
            var w = new FileWatcherNotifier(file) { SleepInterval = 20 };
            Assert.True(File.Exists(file));   // created when missing
            int calls = 0;
            // The handler runs on the watcher thread, so the count is changed with Interlocked.
            w.FileWatcherHandler = () => Interlocked.Increment(ref calls);
            // A background thread cannot keep the test process alive if the loop does not stop.
            var t = new Thread(w.StartWatching) { IsBackground = true };
            t.Start();
            Thread.Sleep(150);
            // No change has happened during the first 150 ms, so no call is expected; the starting
            // write time is the baseline.
            Assert.Equal(0, calls);
            // The write time is moved five minutes back. It still counts as a change, so any
            // difference is detected, not only a newer time.
            File.SetLastWriteTime(file, DateTime.Now.AddMinutes(-5));
            Assert.True(WaitFor(() => calls == 1));
            // The extra wait confirms that the one change is not reported again on later polls.
            Thread.Sleep(100);
            Assert.Equal(1, calls);   // once per change
            // Clearing ContinueWatch ends the loop, and the Join within 2000 ms checks that the
            // thread really exits.
            w.ContinueWatch = false;
            Assert.True(t.Join(2000));
        }

        // Job 5: IPCCue / IPCCueList descriptions, finds, counts, removal, XML round trip.
        [Fact]
        public void UtilsIpcCueList_FindCountRemoveAndXml()
        {
            var list = new IPCCueList { Name = "Show" };
            for (int i = 0; i < 3; i++)
                list.Cues.Add(new IPCCue { TargetType = i == 1 ? IPCCue.TYPE_SCRIPT : IPCCue.TYPE_ITEM, TargetId = i + 10, DurationMls = 61500 });
            Assert.Equal(2, list.CountItemCues);
            Assert.Equal(1, list.CountScriptCues);
            Assert.Equal(2, list.FindCueIndexInListById(list.Cues[2].Id2));
            Assert.Equal(-1, list.FindCueIndexInListById(-7));

            // The first list is unnamed, so the name search has to step past it.
            var lists = new List<IPCCueList> { new IPCCueList(), list };
            // "SHOW" finds the list named "Show", so name matching ignores case.
            Assert.Equal(list.Id2, IPCCueList.FindIdInListByName(lists, "SHOW"));
            Assert.Equal(-1, IPCCueList.FindIdInListByName(lists, "none"));
            Assert.Equal(1, IPCCueList.FindIndexInListById(lists, list.Id2));
            Assert.Same(list, IPCCueList.FindInListById(lists, list.Id2));
            Assert.Equal(IPCCue.TYPE_SCRIPT, IPCCue.TypeNameGetInt("script"));

            var client = new IPCClient { Name = "Booth" };
            // RemoteClients is static and lets DescriptionGet turn ClientTargetId into a client
            // name. It is set back to null afterwards so other facts do not see it.
            IPCCue.RemoteClients = new List<IPCClient> { client };
            list.Cues[0].ClientTargetId = client.Id2;
            string desc = list.Cues[0].DescriptionGet();
            Assert.Contains("Target Id, Type: 10, Item", desc);
            // 61500 ms is shown as 1:01.500, which is one minute, one second and 500 ms.
            Assert.Contains("Duration: 1:01.500, 61500 ms", desc);
            Assert.Contains("Remote Client Override: Id: " + client.Id2 + ", Booth", desc);
            IPCCue.RemoteClients = null;

            string xml = SSUtils.XMLStringGetFromObject(list, typeof(IPCCueList));
            // A plain XmlSerializer reads the string back, so the output is standard XML. Id2
            // survives the round trip, so the id is serialized.
            var back = (IPCCueList)new XmlSerializer(typeof(IPCCueList)).Deserialize(new StringReader(xml));
            Assert.Equal("Show", back.Name);
            Assert.Equal(list.Id2, back.Id2);
            Assert.Equal(new[] { 10, 11, 12 }, back.Cues.ConvertAll(c => c.TargetId));
            string file = Path.Combine(TempDir(), "cues.xml");
            Assert.True(SSUtils.SerializeToXMLFile(list, typeof(IPCCueList), file));
            using (var r = File.OpenText(file))
                Assert.Equal(3, ((IPCCueList)new XmlSerializer(typeof(IPCCueList)).Deserialize(r)).Cues.Count);
            // The target path puts a directory under an existing file, so it cannot be created.
            // SerializeToXMLFile then returns false instead of throwing.
            Assert.False(SSUtils.SerializeToXMLFile(list, typeof(IPCCueList), Path.Combine(file, "no", "dir.xml")));

            // Removing the item cues leaves only the script cue, whose target is 11.
            list.CuesRemoveByType(IPCCue.TYPE_ITEM);
            Assert.Single(list.Cues);
            Assert.Equal(11, list.Cues[0].TargetId);
        }

        /// <summary>
        /// Builds a 44-byte .cda image that is zero except for two int32 values in the machine's
        /// byte order: the start frame at offset 28 and the length in frames at offset 32. CD audio
        /// runs at 75 frames per second, so 75 * 90 frames is 90 seconds.
        /// </summary>
        static void WriteCda(string file, int startFrames, int lengthFrames)
        {
            var data = new byte[44];
            BitConverter.GetBytes(startFrames).CopyTo(data, 28);
            BitConverter.GetBytes(lengthFrames).CopyTo(data, 32);
            File.WriteAllBytes(file, data);
        }

        // Job 6: CDDBCollection; .cda reading, disk id string and the track report.
        [Fact]
        public void UtilsCD_CollectionCdaReadAndReport()
        {
            var coll = new CDDBCollection();
            var old = new CDDB { DiskIdHash = "A", DiscTitle = "Old" };
            var other = new CDDB { DiskIdHash = "B", DiscTitle = "Other" };
            // Per these asserts, DiskCDDBAdd returns 21 for a new hash, 22 when it replaces an
            // entry with the same hash, and 0 for null.
            Assert.Equal(21, coll.DiskCDDBAdd(old));
            Assert.Equal(21, coll.DiskCDDBAdd(other));
            // The entry added last is listed first.
            Assert.Equal(new[] { "Other", "Old" }, coll.ListOfNamesGet());   // new ones first
            var replaced = new CDDB { DiskIdHash = "A", DiscTitle = "New A" };
            // Hash "A" already exists, so the new entry replaces the old one and the count stays
            // at 2.
            Assert.Equal(22, coll.DiskCDDBAdd(replaced));
            Assert.Equal(2, coll.Count);
            Assert.Same(replaced, coll.DiskCDDBFindByHashId("A"));
            Assert.Null(coll.DiskCDDBFindByHashId("Z"));
            Assert.Equal(0, coll.DiskCDDBAdd(null));
            other.LastUsed = DateTime.Now.AddDays(-1);
            replaced.LastUsed = DateTime.Now;
            // SortByDate puts the most recent LastUsed first, so "New A" (now) comes before
            // "Other" (yesterday).
            coll.SortByDate();
            Assert.Equal("New A", coll.CDDB_CBs[0].DiscTitle);

            string dir = TempDir();
            WriteCda(Path.Combine(dir, "Track01.cda"), 150, 75 * 90);    // 1:30
            WriteCda(Path.Combine(dir, "Track02.cda"), 6900, 75 * 45);   // 0:45
            var ms = new List<int>();
            var frames = new List<int>();
            // CDAFileRead appends to both lists. 6750 frames / 75 = 90 s = 90000 ms.
            SystemInfo.CDAFileRead(Path.Combine(dir, "Track01.cda"), ms, frames);
            Assert.Equal(90000, ms[0]);
            Assert.Equal(6750, frames[0]);

            // The drive letter is pointed at the temp folder so the drive-based calls read these
            // files. finally clears it again.
            SystemInfo.CdromDriveLetter = dir;
            try
            {
                var cd = new CDDB();
                cd.DiscReadCDAFiles(dir);
                Assert.True(cd.IsAudioCd);
                Assert.Equal(2, cd.NumberOfTracks);
                // The source string is each track's length in ms followed by a comma. Track02 has
                // 3375 frames / 75 = 45 s = 45000 ms.
                Assert.Equal("90000,45000,", cd.DiskIdHashSourceStringGet());
                cd.DiscArtist = "Band";
                string report = cd.ReportTracks().ToString();
                Assert.Contains("Artist: Band", report);
                // The total is 90000 + 45000 ms = 135 s, which is shown as 2:15.
                Assert.Contains("2 Tracks,  Total length: 2:15", report);
                Assert.Contains("1 Track01, 1:30", report);
                // A length under one minute is shown without the minutes, as ":45".
                Assert.Contains("2 Track02, :45", report);
                // Track indexes start at zero, so Track02 maps to 1.
                Assert.Equal(1, cd.TrackIndexFromFilename(Path.Combine(dir, "Track02.cda")));
                // The empty list shows that the string comes from the drive folder set above, not
                // from the list passed in.
                Assert.Equal("90000,45000,", SystemInfo.DiskIdHashSourceStringGet(new List<int>()));   // the disc in the drive

                string dataDir = TempDir();   // a data disc next: its files are no tracks
                File.WriteAllText(Path.Combine(dataDir, "readme.txt"), "data");
                cd.DiscReadCDAFiles(dataDir);
                // A folder with no .cda files still produces a report of one track with zero
                // length.
                Assert.Contains("1 Tracks,  Total length: :00", cd.ReportTracks().ToString());
                Assert.True(SystemInfo.CdromDrivePrimarySetTo(dir));
            }
            finally { SystemInfo.CdromDriveLetter = ""; }
        }

        // Job 7: DisplaysCB over Screen.AllScreens (Xvfb), index lookups, absolute / relative points.
        [Fact]
        public void UtilsDisplays_InitializeAndLocations()
        {
            var d = new DisplaysCB();
            // Initialize builds one spec per entry in Screen.AllScreens.
            d.Initialize();
            Assert.Equal(Screen.AllScreens.Length, d.screenSpecsList.Count);
            Assert.Equal(DisplaysCB.PRIME_BASENAME, d.logicalNames[0]);
            Rectangle b = Screen.PrimaryScreen.Bounds;
            // NAME_LOGICAL makes the lookup use logical names. The call below, without it, matches
            // the system device name.
            int primary = d.ScreenSpecsIndexGet(DisplaysCB.PRIME_BASENAME, DisplaysCB.NAME_LOGICAL);
            Assert.Equal(d.PrimaryDisplayScrnSpecIndex, primary);
            Assert.Equal(primary, d.ScreenSpecsIndexGet(Screen.PrimaryScreen.DeviceName));
            Assert.Same(d.screenSpecsList[primary], d.ScreenSpecsGet(0));
            Assert.Same(d.screenSpecsList[primary], d.DisplayFind(DisplaysCB.DISP_PRIMARY));
            // A point 5 pixels inside the primary bounds maps to the primary logical display.
            Assert.Equal(DisplaysCB.DISP_PRIMARY, d.DisplayLogicalIndexGet(new Point(b.X + 5, b.Y + 5)));
            Assert.True(d.IsDisplayLogicalAvailable(0));
            // An index equal to the count is one past the last display, so it is not available.
            Assert.False(d.IsDisplayLogicalAvailable(d.screenSpecsList.Count));
            Assert.Equal(-1, d.ScreenSpecsIndexGet("NoSuchDisplay"));

            // The absolute point is the display's bounds origin plus the offset: (b.X + 30, b.Y +
            // 40).
            Assert.Equal(new Point(b.X + 30, b.Y + 40), d.AbsoluteLocationGet(primary, new Point(30, 40)));
            Assert.Equal(new Point(30, 40), d.RelativeOffsetGet(new Point(b.X + 30, b.Y + 40)));
            // A point right of the display and above it is clamped: x becomes the width and y
            // becomes 0.
            Assert.Equal(new Point(b.Width, 0), d.RelativeOffsetGet(new Point(b.Right + 500, b.Top - 500)));   // clamped
        }

        // Job 8: TimeTargetSet + Start raise TimerElapsedHandler at the target time; IsTimePast.
        [Fact]
        public void UtilsTimeOfDayNotifier_RaisesAtTarget()
        {
            // Only the time of day today counts: one second after midnight is already past, and
            // one second before midnight is still ahead.
            Assert.True(TimeOfDayNotifier.IsTimePast(DateTime.Today.AddSeconds(1)));
            Assert.False(TimeOfDayNotifier.IsTimePast(DateTime.Today.AddHours(23).AddMinutes(59).AddSeconds(59)));

            var n = new TimeOfDayNotifier();
            var fired = new ManualResetEventSlim();
            n.TimerElapsedHandler += (s, e) => fired.Set();
            // A target 800 ms ahead yields an interval, so the call succeeds.
            Assert.True(n.TimeTargetSet(DateTime.Now.AddMilliseconds(800)));
            Assert.False(n.TimeTargetSet(DateTime.Today.AddSeconds(1)));   // already past today: no interval
            // The target is set again so Start uses a known future target after the rejected call.
            Assert.True(n.TimeTargetSet(DateTime.Now.AddMilliseconds(800)));
            var t0 = DateTime.Now;
            n.Start();
            Assert.True(fired.Wait(5000));
            // The fact allows 600 ms rather than 800 ms to leave room for timer and clock
            // granularity.
            Assert.True((DateTime.Now - t0).TotalMilliseconds >= 600);
            Assert.True(n.IsTimeTargetReached());
            n.Dispose();
        }

        // Job 9: TimeIntervalChecker, StopWatchTimer, TimedMessages, Animation.
        [Fact]
        public void UtilsTimers_IntervalChecker()
        {
            // The checker counts down a 300 ms interval.
            var c = new TimeIntervalChecker(300);
            Assert.Equal(TimeIntervalChecker.STATE_READY, c.TimerState);
            c.Start();
            Assert.Equal(TimeIntervalChecker.STATE_RUNNING, c.TimerState);
            Thread.Sleep(100);
            c.Pause();
            Assert.True(c.IsPaused);
            int elapsed = c.ElaspedTimeInMillisecs;
            // The 100 ms sleep should give about 100 ms; the range allows for scheduling delays.
            Assert.InRange(elapsed, 80, 290);
            Thread.Sleep(400);   // paused time does not count
            Assert.Equal(elapsed, c.ElaspedTimeInMillisecs);
            Assert.False(c.IsExpired);
            // Remaining time is 300 minus elapsed; for example, 102 ms elapsed leaves 198 ms.
            Assert.Equal(300 - elapsed, c.RemainingTimeInMillisecs);
            c.Start();           // a paused checker resumes
            Assert.Equal(TimeIntervalChecker.STATE_RUNNING, c.TimerState);
            Assert.False(c.IsExpired);
            // The extra 350 ms takes the running total past 300 ms.
            Thread.Sleep(350);
            Assert.True(c.IsExpired);
            Assert.Equal(1, c.ExpirationsTotal);
            // Reset clears both the elapsed time and the expired state.
            c.Reset();
            Assert.Equal(0, c.ElaspedTimeInMillisecs);
            Assert.False(c.IsExpired);
            // ForceExpiration marks the checker as expired without waiting.
            c.ForceExpiration();
            Assert.True(c.IsExpired);
        }

        [Fact]
        public void UtilsTimers_StopWatchCountDownAndUp()
        {
            // The reset value is 90 s. Elapsed time is set directly as 30 s in TimeSpan ticks (100
            // ns each).
            var sw = new StopWatchTimer(0) { TimerResetValueInSeconds = 90 };
            sw.TotalSystemClockTicks = TimeSpan.FromSeconds(30).Ticks;
            // When counting down, the remaining time is 90 - 30 = 60 s, which is shown as "1:00".
            Assert.Equal(60, sw.TicksRemainingInSecs);
            Assert.Equal("1:00", sw.ToString());
            sw.AddSeconds(5);   // count down: adds to the time left
            Assert.Equal("1:05", sw.ToString());
            sw.IsCountDownTimer = false;
            // When counting up, the elapsed time shows. The earlier AddSeconds(5) cut it from 30
            // to 25 s, so the display is ":25".
            Assert.Equal(":25", sw.ToString());
            // 3723000 ms = 3723 s = 1 h 2 min 3 s.
            sw.AdjustClockTime(3723000);
            Assert.Equal("1:02:03", sw.ToString());
            Assert.Equal(3723, sw.TimerResetValueInSeconds);   // raised to fit the new time

            // Counting down to zero on the WinForms timer calls CountDownExpiredCallback.
            // Mono's X11 driver only runs a timer started on a thread that already has a message
            // queue (else it parks it until some window is activated): DoEvents gives this thread one.
            UILibDrive.Sta(() =>
            {
                Application.DoEvents();
                // A 300 ms reset value with 50 ms ticks should expire after about six ticks.
                var down = new StopWatchTimer(0) { TimerResetValueInMilliSecs = 300, Interval = 50 };
                // Reset loads the reset value before Start, so the countdown begins at 300 ms.
                down.Reset();
                bool expired = false;
                down.CountDownExpiredCallback = s => expired = true;
                down.Start();
                try
                {
                    var until = DateTime.Now.AddSeconds(5);
                    // WinForms timer ticks only run while this thread pumps messages, so the loop
                    // calls DoEvents. Without it the callback would not fire and the wait would
                    // time out.
                    while (!expired && DateTime.Now < until) { Application.DoEvents(); Thread.Sleep(10); }
                    Assert.True(expired);
                    Assert.True(down.TimerExpired);
                    Assert.False(down.TimerIsRunning);
                    Assert.True(down.TotalTicksInMilliSeconds >= 300);
                }
                finally { down.Stop(); }
            });
        }

        [Fact]
        public void UtilsTimers_TimedMessagesRotate()
        {
            string file = Path.Combine(TempDir(), "msgs.txt");
            File.WriteAllLines(file, new[] { "one", "two" });
            var got = new List<string>();
            // Each message shows for 150 ms and is followed by an 80 ms wait, during which an
            // empty string is sent. One pass of two messages therefore gives four callbacks.
            // AddLineNumber adds the "1. " style prefix. The callback runs on the timer's thread,
            // so the list is locked.
            var tm = new TimedMessages
            {
                MessagesFilename = file,
                MessageDuration = TimeSpan.FromMilliseconds(150),
                WaitDuration = TimeSpan.FromMilliseconds(80),
                AddLineNumber = true,
                MessageSendCallbackHandler = m => { lock (got) got.Add(m); }
            };
            // MessagesRead loads the file and sets IsInitialized. TimerInit must run before Start.
            tm.MessagesRead();
            Assert.True(tm.IsInitialized);
            tm.TimerInit();
            Assert.True(tm.Start());
            Assert.True(WaitFor(() => { lock (got) return got.Count >= 4; }));
            Thread.Sleep(600);   // one pass (RepeatCount 1): nothing more is sent
            tm.Stop();
            lock (got) Assert.Equal(new[] { "1. one", "", "2. two", "" }, got);

            // A missing file leaves the object uninitialized, and Start then refuses to run.
            var bad = new TimedMessages { MessagesFilename = Path.Combine(TempDir(), "missing.txt") };
            bad.MessagesRead();
            Assert.False(bad.IsInitialized);
            Assert.False(bad.Start());
        }

        [Fact]
        public void UtilsTimers_AnimationOverDurationAndReverse()
        {
            // The value moves from 0 to 1 over 300 ms.
            var a = new Animation { Minimum = 0, Maximum = 1, Duration = 300 };
            a.Start();
            // Right after Start, the value is still near the minimum.
            Assert.InRange(a.ValueCurrent, 0, 0.3);
            Thread.Sleep(350);
            // After the full duration, the value is clamped to exactly Maximum.
            Assert.Equal(1.0, a.ValueCurrent);
            Assert.True(a.IsExpired);

            a.Reset();
            a.Reverse(0.5);   // down from 0.5 in half the duration
            Assert.Equal(Animation.DIRECTION_DOWN, a.Direction);
            Assert.False(a.IsExpired);
            Assert.InRange(a.ValueCurrent, 0.1, 0.5);
            Thread.Sleep(200);
            // 200 ms is more than the 150 ms the reverse run needs, so the value has reached 0.
            Assert.Equal(0.0, a.ValueCurrent);
            Assert.True(a.IsExpired);

            a.Reverse(1.0);   // already at the new end: nothing left to run
            Assert.Equal(1.0, a.ValueCurrent);
            Assert.True(a.IsExpired);
        }

        // Job 10: WebRequestToStringBuilder against a local HTTP listener.
        [Fact]
        public void UtilsWeb_RequestToStringBuilder()
        {
            // HttpListener prefixes must end in "/", and any path below the prefix, such as "page"
            // or "long", is served.
            string url = "http://127.0.0.1:" + FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            var server = new Thread(() =>
            {
                // The body uses "\n" line endings. The client is expected to return
                // Environment.NewLine endings, so it re-joins the lines it reads.
                var ctx = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes("line one\nline two\n");
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
                ctx = listener.GetContext();   // a long answer that arrives in pieces
                ctx.Response.SendChunked = true;
                for (int piece = 0; piece < 40; piece++)
                {
                    body = Encoding.UTF8.GetBytes(new StringBuilder().Insert(0, "a line of the long answer\n", 50).ToString());
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                    ctx.Response.OutputStream.Flush();
                    Thread.Sleep(5);
                }
                ctx.Response.Close();
            }) { IsBackground = true };
            server.Start();
            try
            {
                string text = WebUtils.WebRequestToStringBuilder(url + "page").ToString();
                Assert.Equal("line one" + Environment.NewLine + "line two" + Environment.NewLine, text);
                text = WebUtils.WebRequestToStringBuilder(url + "long").ToString();
                Assert.Equal(2000, text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
            }
            finally { listener.Stop(); }
            Assert.Equal("", WebUtils.WebRequestToStringBuilder(url).ToString());   // nothing listens: empty, logged
        }

        // Job 11: Identify, CommandKey, DeviceAttrs, ObjectStore / BitmapStore, ErrorStdMsg.
        [Fact]
        public void UtilsIdentify_UniqueNamesIdsAndFinds()
        {
            var list = new List<NameId2Pair> { new NameId2Pair("Cue", 5), new NameId2Pair("Cue.2", 7), new NameId2Pair("Other", 7) };
            // The name is trimmed, and "Cue" and "Cue.2" are both taken, so the next free suffix
            // is ".3".
            Assert.Equal("Cue.3", Identify.NameGetUnique(" Cue ", list));
            Assert.Equal("New", Identify.NameGetUnique("New", list));
            // An id no entry uses is returned unchanged. Id 5 below is taken, so a new positive id
            // is made.
            Assert.Equal(9, Identify.Id2GetUnique(9, list));
            int id = Identify.Id2GetUnique(5, list);
            Assert.True(id != 5 && id != 7 && id > 0);
            Assert.True(Identify.Id2GetUnique(-3, list) > 0);   // out of the valid range: a new id
            // Two calls with the same name and an empty list give equal ids, so the name-based id
            // is deterministic.
            Assert.Equal(Identify.Id2GetUnique("same name", new List<NameId2Pair>()), Identify.Id2GetUnique("same name", new List<NameId2Pair>()));
            Assert.Equal(1, Identify.FindInListReturnIndex(7, list));
            Assert.Equal(-1, Identify.FindInListReturnIndex(8, list));
            // Two entries share Id2 7. The index lookup above returns the first one, and this call
            // counts both.
            Assert.Equal(2, Identify.FindInListReturnNumMatches(7, list));
            Assert.Equal(2, Identify.FindNameInList("Other", list));
            Assert.Equal(new[] { "Cue", "Cue.2", "Other" }, Identify.GetNamesArrayFromIIdentifyList(list));
            // The ids are assigned to the entries in list order.
            Identify.Id2sSetIntoList(new List<int> { 1, 2, 3 }, list);
            Assert.Equal(new List<int> { 1, 2, 3 }, Identify.Id2sGetFromList(list));
            // After this call, all three entries have different ids.
            Identify.InitListWithUniqueId2(list);
            Assert.Equal(3, new HashSet<int>(Identify.Id2sGetFromList(list)).Count);
        }

        [Fact]
        public void UtilsCommandKey_ToStringModesCloneKeys()
        {
            // The command names and string mode are static, so they are saved here and restored in
            // finally.
            string[] saved = CommandKey.CommandNamesGet();
            int savedType = CommandKey.CmdKeyToStringType;
            try
            {
                // Command id 1 maps to "Play", the name at index 1.
                CommandKey.CommandNamesSet(new[] { "None", "Play" });
                var k = CommandKey.GetNewCommandKeyById(1);
                k.Shortcut = new ShortcutKey(Keys.Control | Keys.P);
                // The expected text is taken from ShortcutKey itself, so these asserts do not
                // depend on its format.
                string sc = k.Shortcut.ToString();
                CommandKey.CmdKeyToStringType = CommandKey.ToStringIsCommandName;
                Assert.Equal("Play", k.ToString());
                CommandKey.CmdKeyToStringType = CommandKey.ToStringIsShortcut;
                Assert.Equal(sc, k.ToString());
                CommandKey.CmdKeyToStringType = CommandKey.ToStringIsCommandNamePlusShortcut;
                Assert.Equal("Play, " + sc, k.ToString());
                // An empty name shows the command name (Name and ToString used to call each other forever).
                CommandKey.CmdKeyToStringType = CommandKey.ToStringIsName;
                Assert.Equal("Play", k.ToString());
                Assert.Equal("Play", k.Name);
                CommandKey.CmdKeyToStringType = CommandKey.ToStringIsNamePlusShortcut;
                // The Name getter follows the same mode, so it also returns the command name plus
                // the shortcut.
                Assert.Equal("Play, " + sc, k.Name);
                k.Name = "Go";
                Assert.Equal("Go, " + sc, k.ToString());

                var c = (CommandKey)k.Clone();
                c.Shortcut.Key = Keys.F2;
                Assert.Equal(Keys.Control | Keys.P, k.Shortcut.Key);   // the shortcut is copied, not shared

                var keys = new List<CommandKey> { k, c };
                // The keys come back in list order.
                Assert.Equal(new[] { Keys.Control | Keys.P, Keys.F2 }, CommandKey.KeysGetFromCKList(keys));
                // An empty list gives null, not an empty array.
                Assert.Null(CommandKey.KeysGetFromCKList(new List<CommandKey>()));
                Assert.Equal(new[] { sc, new ShortcutKey(Keys.F2).ToString() }, CommandKey.GetStringArrayOfAllShortcutKeys(keys));
                Assert.Equal(0, CommandKey.FindCmdKeyIdInList(1, keys));
                // There is one command per name set above.
                Assert.Equal(2, CommandKey.GetListOfAllCommands().Count);

                // PowerKey send strings are SendKeys codes: SendKeys' own parser takes each
                var parse = typeof(SendKeys).GetMethod("Parse", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
                var pk = CommandKey.PowerKeyCreate();
                foreach (Keys key in new[] { Keys.D1, Keys.Escape, Keys.Space, Keys.Next, Keys.Prior, Keys.Back, Keys.OemPeriod, Keys.OemOpenBrackets, Keys.F5, Keys.Enter, Keys.Q })
                {
                    pk.Shortcut = new ShortcutKey(Keys.Control | key);
                    pk.PowerKeySendStringCreate();
                    // SendKeys' private Parse is reached by reflection. An invalid code would
                    // throw here, so each pass shows the generated string is a valid SendKeys
                    // code.
                    parse.Invoke(null, new object[] { pk.ParmString });
                }
                ((Queue)typeof(SendKeys).GetField("keys", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null)).Clear();
                // The last key tried was Q; "^" stands for Control.
                Assert.Equal("^q", pk.ParmString);
                pk.Shortcut = new ShortcutKey(Keys.Control | Keys.Shift | Keys.D1);
                pk.PowerKeySendStringCreate();
                // "+" stands for Shift, and D1 is written as "1".
                Assert.Equal("^+1", pk.ParmString);
            }
            finally
            {
                CommandKey.CommandNamesSet(saved);
                CommandKey.CmdKeyToStringType = savedType;
            }
        }

        [Fact]
        public void UtilsStores_DeviceAttrsAndErrorMessages()
        {
            var dev = new DeviceAttrs { DeviceIndex = 2, LogicalName = "Speakers", SystemName = "HDA", VolumeInPercent = 80 };
            string sum = dev.SummaryGet();
            Assert.Contains("Device 2:", sum);
            Assert.Contains("Logical Name: Speakers", sum);
            Assert.Contains("Volume: 80%", sum);
            // The clone copies the fields but gets its own new Id2.
            var clones = DeviceAttrs.CloneList(new List<DeviceAttrs> { dev });
            Assert.Equal("Speakers", clones[0].LogicalName);
            Assert.NotEqual(dev.Id2, clones[0].Id2);

            // The store holds two objects. When it is full, adding replaces the oldest.
            var store = new ObjectStore(2);
            store.ObjectAdd("a", "ka");
            store.ObjectAdd("b", "kb");
            store.ObjectAdd("c", "kc");   // full: replaces the oldest
            // "c" took slot 0, where "a" was, so the array is ordered by slot rather than by age.
            Assert.Equal(new object[] { "c", "b" }, store.Objects);
            Assert.Equal(-1, store.ObjectIndexFindByKey("ka"));
            Assert.Equal(0, store.ObjectIndexFindByKey("kc"));
            // "b" is now the oldest, so "d" goes into slot 1.
            store.ObjectAdd("d", "kd");
            Assert.Equal(1, store.ObjectIndexFindByKey("kd"));

            // With a capacity of 1, the second bitmap takes the only slot.
            var bs = new BitmapStore(1);
            var bmp1 = new Bitmap(2, 2);
            bs.BitmapAdd(bmp1, "one");
            bs.BitmapAdd(new Bitmap(3, 3), "two");
            Assert.Equal(0, bs.BitmapIndexFindByKey("two"));
            Bitmap held = bs.BitmapObjects[0];
            bs.Clear();
            Assert.Empty(bs.BitmapObjects);
            // Clear disposes the stored bitmaps, and reading Width from a disposed Bitmap throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => held.Width);   // disposed

            // A whitespace-only file name counts as no file specified.
            Assert.Equal("File not found. No file specified.", ErrorStdMsg.StandardMsgGet(ErrorStdMsg.ERR_FILENOTFOUND, "  "));
            string path = Path.Combine(Path.GetTempPath(), "a", "song.wav");
            Assert.Equal("File not found. File: " + path, ErrorStdMsg.StandardMsgGet(ErrorStdMsg.ERR_FILENOTFOUND, path));
            // The FNAMEONLY code shows only the file name, but a URL is kept whole.
            Assert.Equal("File not found. File: song.wav", ErrorStdMsg.StandardMsgGet(ErrorStdMsg.ERR_FILENOTFOUND_FNAMEONLY, path));
            Assert.Equal("File not found. File: http://host/song.wav", ErrorStdMsg.StandardMsgGet(ErrorStdMsg.ERR_FILENOTFOUND_FNAMEONLY, "http://host/song.wav"));
            // An unknown code gives an empty message.
            Assert.Equal("", ErrorStdMsg.StandardMsgGet(99, path));
        }
    }
}
