// Stand-in for Managed DirectX DirectSound (Microsoft.DirectX / Microsoft.DirectX.DirectSound), a Windows
// device API that no package registry serves. It plays nothing aloud: buffers read a WAV file's format and
// length and follow the clock. Only the members that Sollemex calls are here.
using System;

namespace Microsoft.DirectX
{
    /// <summary>
    /// Raised when the sound device refuses a call (an invalid parameter, a control the buffer was not
    /// created with, a call on a playing buffer, an unknown effect or driver).
    /// </summary>
    public class DirectXException : Exception
    {
        public DirectXException(string message) : base(message)
        {
        }
    }
}

namespace Microsoft.DirectX.DirectSound
{
    /// <summary>
    /// Raised when a buffer created with ControlEffects holds less than 150 ms of sound, or when a
    /// wave file has no whole sample frame of data.
    /// </summary>
    public class BufferTooSmallException : Microsoft.DirectX.DirectXException
    {
        public BufferTooSmallException(string message) : base(message)
        {
        }
    }
}
