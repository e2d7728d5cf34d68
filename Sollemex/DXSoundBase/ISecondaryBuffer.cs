using System;

namespace Sollemex.DXSoundBase
{
	/// <summary>
	/// One opened sound buffer as SoundBufferThread drives it: SecondaryBufferDX (DirectSound) for
	/// FORMAT_DX items and SecondaryBufferNA (NAudio) for FORMAT_MP items. Volume is 0-1000, Pan
	/// -10000 to 10000 and Position is in milliseconds.
	/// </summary>
	public interface ISecondaryBuffer
	{
		int Id { get; set; }
		int OutputDevice { get; set; }
		TimeSpan NaturalDuration { get; }
		int BufferSize { get; }
		int Volume { get; set; }
		int Pan { get; set; }
		int Position { get; set; }
		TimeSpan PositionTimeSpan { get; }
		bool IsCompleted { get; set; }

		bool CreateAndInitializeSoundBuffer();
		bool ReOpenSoundBuffer();
		bool CheckCompletion();
		void Play();
		void Pause();
		void Stop();
		void MuteChanged();
		void Dispose();
	}
}
