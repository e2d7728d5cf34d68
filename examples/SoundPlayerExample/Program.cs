/*
 * Example host of the Sollemex playback libraries: it starts the sound system on a hidden control,
 * builds a sound list from the WAV files named on the command line, sets the message callback a
 * host sets, plays the list with PlayerPlugin and prints state, item and position until it ends.
 *
 *   xvfb-run -a mono SoundPlayerExample.exe a.wav b.wav
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Sollemex.DXSound;
using Sollemex.DXSoundBase;

namespace SoundPlayerExample
{
    static class Program
    {
        static readonly string[] stateNames =
            { "COMPLETED", "PAUSED", "PLAYING", "STARTED", "PRELOADED", "UNKNOWN", "INDELAY", "INIT", "READY" };

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Usage: SoundPlayerExample.exe file.wav [file.wav ...]");
                return 1;
            }

            // Errors of the sound buffers reach the host through this callback.
            NAudioManager.MessageUICallbackHandler = (message, severity, logMsg) =>
                Console.WriteLine(severity + ": " + message);

            Control hiddenOwner = new Control();
            new SoundDXManager(hiddenOwner);
            Console.WriteLine("Device: " + SoundDXManager.GetDeviceSystemNames()[SoundDXManager.DefaultDeviceIndex]);

            SoundList soundList = new SoundList();
            foreach (string arg in args)
            {
                SoundItem si = new SoundItem();
                si.SoundFile = Path.GetFullPath(arg);
                si.SetDirectXCapable();
                si.Format = SoundItem.FORMAT_DX;   // not a WAV: FORMAT_MP, played through NAudio
                si.Index = soundList.soundItems.Count;
                soundList.soundItems.Add(si);
            }
            SoundDXManager.CurrSoundList = soundList;

            PlayerPlugin player = new PlayerPlugin();
            player.CurrSoundList = soundList;
            player.Play(0);

            string lastLine = "";
            Stopwatch completedFor = new Stopwatch();
            while (!player.PlaylistRunEnded && completedFor.ElapsedMilliseconds < 500)
            {
                if (player.PlayerState == PlayerPlugin.STATE_COMPLETED)
                    completedFor.Start();
                else
                    completedFor.Reset();

                SoundItem current = soundList.soundItems[player.CurrentPlayingIndex];
                player.BufferPositionMark();
                string line = stateNames[player.PlayerState] + "  " + current.ToString() + "  " + player.BufferPositionText;
                if (line != lastLine)
                    Console.WriteLine(line);
                lastLine = line;
                Thread.Sleep(100);
            }
            Console.WriteLine(player.PlaylistRunEnded ? "Sound list ended." : "Playback stopped.");
            return 0;
        }
    }
}
