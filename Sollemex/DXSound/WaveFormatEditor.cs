/*
 * A dialog that edits a wave format definition through three combo boxes for channels, bit depth
 * and sample rate. The constructor fills each box from name lists on SoundDXManager and selects
 * the entry matching the current format. Each selection-change handler takes the item at the same
 * index from the matching value list and writes it into the edited format, which callers read
 * through ResultWaveFormatDef. Each name list must therefore stay index-aligned with its value
 * list.
 */
using Sollemex.UILib;
using Sollemex.UtilsBase;
using Sollemex.DXSoundBase;

using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sollemex.DXSound
{
	public partial class WaveFormatEditor : OKCancelDialog
	{
		private const int NOT_FOUND = -1;

		WaveFormatDef waveFormat;
		public WaveFormatDef ResultWaveFormatDef
		{ 
			get
			{
				return waveFormat;
			}
		}

		public WaveFormatEditor(WaveFormatDef waveFormatDefIn)
		{
			InitializeComponent();

			if(waveFormatDefIn == null)
			{
				waveFormat = new WaveFormatDef();
			}
			else
			{
				waveFormat = (WaveFormatDef)waveFormatDefIn.Clone();
			}

			// List channel names in ComboBox
			foreach(string chan in SoundDXManager.channelsNames)
			{
				cmBoxChannels.Items.Add(chan);
			}

			// List bitdepths in CmboBox
			foreach(string bitd in SoundDXManager.bitDepthNames)
			{
				cmBoxBitDepth.Items.Add(bitd);
			}

			// List SampleRate names are ComboBox
			foreach(string sampleRate in SoundDXManager.sampleRateNames)
			{
				cmBoxSampleRate.Items.Add(sampleRate);
			}

			//Make defined values active
			this.cmBoxChannels.SelectedIndex = this.waveFormat.Channels - 1;


			int selector;
			selector = SSUtils.FindIntMatch(SoundDXManager.bitDepthValues, this.waveFormat.BitDepth);
			// A bit depth with no match in the value list selects index 1 instead.
			if (selector == NOT_FOUND)
			{
				selector = 1;
			}
			// Setting SelectedIndex raises the handler below, so a fallback index also overwrites
			// the unmatched value in the edited format.
			this.cmBoxBitDepth.SelectedIndex = selector;

			selector = SSUtils.FindIntMatch(SoundDXManager.sampleRateValues, waveFormat.SampleRate);
			if (selector == NOT_FOUND)
			{
				selector = 3;
			}
			this.cmBoxSampleRate.SelectedIndex = selector;
		}

		private void cmBoxChannels_SelectedIndexChanged(object sender, EventArgs e)
		{
			int idx = this.cmBoxChannels.SelectedIndex;
			this.waveFormat.Channels = SoundDXManager.channelsValues[idx];
		}

		private void cmBoxBitDepth_SelectedIndexChanged(object sender, EventArgs e)
		{
			int idx = this.cmBoxBitDepth.SelectedIndex;
			this.waveFormat.BitDepth = SoundDXManager.bitDepthValues[idx];
		}

		private void cmBoxSampleRate_SelectedIndexChanged(object sender, EventArgs e)
		{
			int idx = this.cmBoxSampleRate.SelectedIndex;
			this.waveFormat.SampleRate = SoundDXManager.sampleRateValues[idx];
		}
	}
}
