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

    [Collection("DXSound")]
    public class DXSoundModelTests
    {
        public DXSoundModelTests()
        {
            DXSoundModelKit.Start();
        }
    }
}
