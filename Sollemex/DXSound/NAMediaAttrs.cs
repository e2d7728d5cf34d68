/*
 * Holds plain attributes of one media item: buffer size, natural duration, file path, display
 * name, and an output device that starts at -1.
 */
namespace Sollemex.DXSound {
    using System;
    using System.Windows.Forms;
    using NAudio.Wave;
    using Sollemex.DXSoundBase;
    using Sollemex.UtilsBase;
    using NAudio.Wave.Compression;
    using NAudio.CoreAudioApi;
    using Sollemex.UILib;
    using Sollemex.Utils;
    using NAudio.MediaFoundation;
    using System.Xml.Serialization;


    public class NAMediaAttrs {
        public int BufferSize;
        public TimeSpan NaturalDuration = new TimeSpan(0);
        public string SoundFile = "";
        public string Name = "";
        public int OutputDevice = -1;
    }
}
