// Stand-in for Managed DirectX DirectSound (Microsoft.DirectX / Microsoft.DirectX.DirectSound), a Windows
// device API that no package registry serves. It plays nothing aloud: buffers read a WAV file's format and
// length and follow the clock. Only the members that Sollemex calls are here.
using System;
using System.Diagnostics;
using NAudio.Wave;

namespace Microsoft.DirectX.DirectSound
{
    [Flags]
    public enum BufferPlayFlags
    {
        Default = 0,
        Looping = 1,
    }

    /// <summary>
    /// What a new buffer must support. A buffer sets volume or pan only with ControlVolume or
    /// ControlPan, and takes effects only with ControlEffects.
    /// </summary>
    public class BufferDescription
    {
        public bool PrimaryBuffer { get; set; }
        public bool CanGetCurrentPosition { get; set; }
        public bool GlobalFocus { get; set; }
        public bool ControlVolume { get; set; }
        public bool ControlPan { get; set; }
        public bool ControlPositionNotify { get; set; }
        public bool ControlEffects { get; set; }
    }

    public struct BufferStatus
    {
        private bool playing;

        internal BufferStatus(bool playing)
        {
            this.playing = playing;
        }

        public bool Playing { get { return playing; } }
    }

    public struct BufferCaps
    {
        private int bufferBytes;

        internal BufferCaps(int bufferBytes)
        {
            this.bufferBytes = bufferBytes;
        }

        /// <summary>Size of the buffer in bytes: the wave file's data, in whole sample frames.</summary>
        public int BufferBytes { get { return bufferBytes; } }
    }

    public struct WaveFormat
    {
        private int averageBytesPerSecond;
        private short blockAlign;

        internal WaveFormat(NAudio.Wave.WaveFormat format)
        {
            averageBytesPerSecond = format.AverageBytesPerSecond;
            blockAlign = (short)format.BlockAlign;
        }

        public int AverageBytesPerSecond { get { return averageBytesPerSecond; } }
        public short BlockAlign { get { return blockAlign; } }
    }

    /// <summary>
    /// A sound buffer loaded from a wave file. Play, Stop, the play position and Status follow the
    /// clock at the file's byte rate; nothing is heard.
    /// </summary>
    public class SecondaryBuffer : IDisposable
    {
        private const int VolumeMin = -10000;   // DSBVOLUME_MIN, hundredths of a dB
        private const int VolumeMax = 0;        // DSBVOLUME_MAX
        private const int PanLeft = -10000;     // DSBPAN_LEFT
        private const int PanRight = 10000;     // DSBPAN_RIGHT
        private const int EffectsMinMilliseconds = 150;  // DSBSIZE_FX_MIN

        private readonly object sync = new object();
        private readonly bool controlVolume;
        private readonly bool controlPan;
        private readonly bool controlEffects;
        private readonly WaveFormat format;
        private readonly int bufferBytes;

        private int volume = VolumeMax;
        private int pan = 0;
        private bool playing = false;
        private bool looping = false;
        private int startPosition = 0;   // play cursor when the clock last started or stopped
        private readonly Stopwatch clock = new Stopwatch();
        private object[] effects = new object[0];

        /// <summary>
        /// Reads the wave file's format and data length. A file that is not a wave file, or holds
        /// neither PCM nor IEEE float samples, throws FormatException; one without a whole sample
        /// frame, or shorter than 150 ms when ControlEffects is asked for, throws
        /// BufferTooSmallException.
        /// </summary>
        public SecondaryBuffer(string fileName, BufferDescription desc, Device parent)
        {
            if (desc == null)
                throw new ArgumentNullException("desc");
            if (parent == null)
                throw new ArgumentNullException("parent");
            if (desc.PrimaryBuffer)
                throw new DirectXException("A secondary buffer cannot be described as the primary buffer.");

            long length;
            using (WaveFileReader reader = new WaveFileReader(fileName))
            {
                WaveFormatEncoding encoding = reader.WaveFormat.Encoding;
                if (encoding != WaveFormatEncoding.Pcm && encoding != WaveFormatEncoding.IeeeFloat &&
                    encoding != WaveFormatEncoding.Extensible)
                    throw new FormatException("The wave format " + encoding + " is not supported.");
                format = new WaveFormat(reader.WaveFormat);
                length = reader.Length;
            }
            bufferBytes = (int)(length - length % format.BlockAlign);
            if (bufferBytes <= 0)
                throw new BufferTooSmallException("The wave file holds no sound data.");
            if (desc.ControlEffects && (long)bufferBytes * 1000 < (long)format.AverageBytesPerSecond * EffectsMinMilliseconds)
                throw new BufferTooSmallException("The buffer size is not great enough to enable effects processing.");
            controlVolume = desc.ControlVolume;
            controlPan = desc.ControlPan;
            controlEffects = desc.ControlEffects;
        }

        public WaveFormat Format
        {
            get { return format; }
        }

        public BufferCaps Caps
        {
            get { return new BufferCaps(bufferBytes); }
        }

        /// <summary>
        /// Attenuation in hundredths of a dB, VolumeMin (-10000) to VolumeMax (0).
        /// </summary>
        public int Volume
        {
            get { return volume; }
            set
            {
                if (!controlVolume)
                    throw new DirectXException("The buffer was not created with ControlVolume.");
                if (value < VolumeMin || value > VolumeMax)
                    throw new DirectXException("Volume " + value + " is outside -10000 to 0.");
                volume = value;
            }
        }

        /// <summary>
        /// Pan in hundredths of a dB, PanLeft (-10000) to PanRight (10000), 0 centre.
        /// </summary>
        public int Pan
        {
            get { return pan; }
            set
            {
                if (!controlPan)
                    throw new DirectXException("The buffer was not created with ControlPan.");
                if (value < PanLeft || value > PanRight)
                    throw new DirectXException("Pan " + value + " is outside -10000 to 10000.");
                pan = value;
            }
        }

        /// <summary>
        /// Play cursor in bytes from the start of the buffer.
        /// </summary>
        public int PlayPosition
        {
            get { lock (sync) { return PositionNow(); } }
        }

        public BufferStatus Status
        {
            get
            {
                lock (sync)
                {
                    PositionNow();
                    return new BufferStatus(playing);
                }
            }
        }

        /// <summary>
        /// Starts the clock from the play cursor; Looping wraps at the end, otherwise the buffer
        /// stops there and its cursor goes back to 0. On a playing buffer it only changes the flags.
        /// </summary>
        public void Play(int priority, BufferPlayFlags flags)
        {
            lock (sync)
            {
                startPosition = PositionNow();
                looping = (flags & BufferPlayFlags.Looping) != 0;
                playing = true;
                clock.Restart();
            }
        }

        /// <summary>
        /// Stops the clock; the play cursor stays where it is.
        /// </summary>
        public void Stop()
        {
            lock (sync)
            {
                startPosition = PositionNow();
                playing = false;
                clock.Reset();
            }
        }

        /// <summary>
        /// Moves the play cursor to a byte offset below the buffer size, rounded down to a whole
        /// sample frame.
        /// </summary>
        public void SetCurrentPosition(int newPosition)
        {
            if (newPosition < 0 || newPosition >= bufferBytes)
                throw new DirectXException("Position " + newPosition + " is outside the buffer of " + bufferBytes + " bytes.");
            lock (sync)
            {
                PositionNow();
                startPosition = newPosition - newPosition % format.BlockAlign;
                if (playing)
                    clock.Restart();
            }
        }

        /// <summary>
        /// Replaces the buffer's effects, one per description, created from GuidEffectClass; null
        /// removes them all. The buffer must be stopped and created with ControlEffects.
        /// </summary>
        public EffectsReturnValue[] SetEffects(EffectDescription[] effectDescriptions)
        {
            if (!controlEffects)
                throw new DirectXException("The buffer was not created with ControlEffects.");
            if (Status.Playing)
                throw new DirectXException("Effects cannot be set on a playing buffer.");
            if (effectDescriptions == null)
                effectDescriptions = new EffectDescription[0];

            object[] newEffects = new object[effectDescriptions.Length];
            EffectsReturnValue[] results = new EffectsReturnValue[effectDescriptions.Length];
            for (int i = 0; i < effectDescriptions.Length; i++)
            {
                newEffects[i] = DSoundHelper.CreateEffect(effectDescriptions[i].GuidEffectClass);
                results[i] = EffectsReturnValue.LocatedInSoftware;
            }
            effects = newEffects;
            return results;
        }

        /// <summary>
        /// The effect object in that slot of the last SetEffects, for example a ChorusEffect.
        /// </summary>
        public object GetEffects(int index)
        {
            if (index < 0 || index >= effects.Length)
                throw new DirectXException("The buffer has no effect at index " + index + ".");
            return effects[index];
        }

        public void Dispose()
        {
            Stop();
            effects = new object[0];
        }

        // The play cursor now; a buffer that played past its end without Looping stops here. Call under sync.
        private int PositionNow()
        {
            if (!playing)
                return startPosition;
            long position = startPosition + (long)(clock.Elapsed.TotalSeconds * format.AverageBytesPerSecond);
            if (position >= bufferBytes)
            {
                if (looping)
                {
                    position %= bufferBytes;
                }
                else
                {
                    playing = false;
                    clock.Reset();
                    startPosition = 0;
                    return 0;
                }
            }
            return (int)(position - position % format.BlockAlign);
        }
    }
}
