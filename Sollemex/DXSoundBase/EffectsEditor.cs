/*
 * Loads the sound item's wave file into a DirectSound secondary buffer that supports effects, and
 * lets the user build an ordered chain of effects on that buffer. Three parallel sequences share
 * one index: effectDescAL holds each slot's DirectSound description, live effect object and
 * settings; siEffectsList holds the sound item's own effect records; and the list box shows one
 * entry per slot. Adding or deleting an effect rebuilds the whole chain through AddEffect, which
 * stops the buffer, calls SetEffects with every description and then reattaches the new effect
 * objects and their saved settings. Selecting a list entry fills the sliders from that effect, and
 * moving a slider or radio button writes the parameters to the live effect and copies them into
 * the record. All edits work on a cloned list until Apply copies it back to the sound item and
 * flags the document as modified.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

using Sollemex.DXSound;
using Sollemex.UILib;
using Sollemex.Utils;

using Microsoft.DirectX.DirectSound;

namespace Sollemex.DXSoundBase
{
/// <summary>
/// Special effects application form.
/// </summary>
public class EffectsEditor : System.Windows.Forms.Form
{
    /// <summary>
    /// Accessor if app closed
    /// </summary>
    public bool IsClosed { get { return isClosed; } set { isClosed = value; } }

    /// <summary>
    /// Sound file used by this editor.
    /// </summary>
    public string SoundFileName { get { return fileName; } }

    /// <summary>
    /// Set when the form closes. Stop() checks it, so callers outside this form cannot touch the
    /// buffer after FormClosing has disposed it.
    /// </summary>
    private bool isClosed = false;

/// <summary>
/// True while a new effect is being added from the UI.
/// </summary>
    private bool addingANewSIEffectFromUI = false;

    /// <summary>
    /// Ordered list of boxed EffectInfo values, one per effect on the buffer. Slot i matches
    /// siEffectsList[i] and list box entry i. Because the items are boxed structs, a changed copy
    /// must be stored back into the list before the change takes effect.
    /// </summary>
    private System.Collections.ArrayList effectDescAL = new ArrayList();

	/// <summary>SecondaryBuffer needed by the device.</summary>
	private Microsoft.DirectX.DirectSound.SecondaryBuffer appSecondaryBuffer = null;

	/// <summary>Device used to play the buffer.</summary>
	private Microsoft.DirectX.DirectSound.Device applicationDevice = null;

    /// <summary>
    /// The sound item being edited. It is read at start for its file, effects, output group and
    /// looping, and is written only by the Apply button handler.
    /// </summary>
    SoundItem soundItem; // of this editor
    /// <summary>
    /// Wave file path. It is replaced only after a buffer has been built from it successfully.
    /// </summary>
    private string fileName = string.Empty;  
    /// <summary>
    /// Absolute form of fileName, set together with it on a successful load.
    /// </summary>
    private string path = string.Empty;
	private string appletName = "Fx Editor - Sound Mill";  
    /// <summary>
    /// Decides whether Play and resumed playback pass the Looping flag. It starts from
    /// soundItem.Looping and is saved back to the sound item on Apply.
    /// </summary>
    private bool loopPlay = true;
    /// <summary>
    /// Index of the selected slot in effectDescAL and siEffectsList. UpdateUI and
    /// GetAllValuesFromUIControls both read it, so it must be set before either of them runs.
    /// </summary>
    private int currentIndex = 0;
    /// <summary>
    /// While true, GetAllValuesFromUIControls returns at once. This keeps radio button changes made
    /// while the UI is being loaded from an effect from being written back as user edits.
    /// </summary>
    private bool isIgnoringSettings = false;

    /// <summary>
    /// Working copy of the sound item's effect records, cloned at load. Edits here reach the sound
    /// item only through Apply.
    /// </summary>
    List<SiEffect> siEffectsList;
    /// <summary>
    /// Record for the selected or just-created effect. UpdateUI and GetAllValuesFromUIControls cast
    /// it to the type that matches the live effect at currentIndex, so it must stay in step with
    /// that index.
    /// </summary>
    SiEffect currSiEffect;


    /// <summary>
    /// Shared edit-state object. FormClosing lowers its open count, and Apply sets IsModified.
    /// </summary>
    DocEditCB docMod = new DocEditCB();
    /// <summary>
    /// Edit doc modification class.
    /// </summary>
    public Utils.DocEditCB DocMod { get { return docMod; } set { docMod = value; } }

    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.Panel panelMain;
    private System.Windows.Forms.Label labelParamName1;
    private System.Windows.Forms.Label labelParamValue1;
    private System.Windows.Forms.TrackBar trackbarSlider1;
    private System.Windows.Forms.Label labelParamMin1;
    private System.Windows.Forms.Label labelParamMax1;
    private System.Windows.Forms.Label labelParamName2;
    private System.Windows.Forms.Label labelParamValue2;
    private System.Windows.Forms.TrackBar trackbarSlider2;
    private System.Windows.Forms.Label labelParamMin2;
    private System.Windows.Forms.Label labelParamMax2;
    private System.Windows.Forms.Label labelParamName3;
    private System.Windows.Forms.Label labelParamValue3;
    private System.Windows.Forms.TrackBar trackbarSlider3;
    private System.Windows.Forms.Label labelParamMin3;
    private System.Windows.Forms.Label labelParamMax3;
    private System.Windows.Forms.Label labelParamName4;
    private System.Windows.Forms.Label labelParamValue4;
    private System.Windows.Forms.TrackBar trackbarSlider4;
    private System.Windows.Forms.Label labelParamMin4;
    private System.Windows.Forms.Label labelParamMax4;
    private System.Windows.Forms.Label labelParamName5;
    private System.Windows.Forms.Label labelParamValue5;
    private System.Windows.Forms.TrackBar trackbarSlider5;
    private System.Windows.Forms.Label labelParamMin5;
    private System.Windows.Forms.Label labelParamMax5;
    private System.Windows.Forms.Label labelParamName6;
    private System.Windows.Forms.Label labelParamValue6;
    private System.Windows.Forms.TrackBar trackbarSlider6;
    private System.Windows.Forms.Label labelParamMin6;
    private System.Windows.Forms.Label labelParamMax6;
    private System.Windows.Forms.Label labelStatic3;
    private System.Windows.Forms.Label labelStatic4;
    private System.Windows.Forms.GroupBox groupboxFrameWaveform;
    private System.Windows.Forms.RadioButton radiobuttonSquare;
    private System.Windows.Forms.RadioButton radiobuttonTriangle;
    private System.Windows.Forms.RadioButton radiobuttonRadioSine;
    private System.Windows.Forms.GroupBox groupboxFrame;
    private System.Windows.Forms.GroupBox groupboxFramePhase;
    private System.Windows.Forms.RadioButton radiobuttonRadioNeg180;
    private System.Windows.Forms.RadioButton radiobuttonRadioNeg90;
    private System.Windows.Forms.RadioButton radiobuttonRadioZero;
    private System.Windows.Forms.RadioButton radiobuttonRadio90;
    private System.Windows.Forms.RadioButton radiobuttonRadio180;
    private System.Windows.Forms.GroupBox groupboxEffects;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.ListBox listboxEffects;
    private System.Windows.Forms.ComboBox comboEffects;
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.ToolStripButton toolStripBtPlay;
    private System.Windows.Forms.ToolStripButton toolStripBtStop;
    private System.Windows.Forms.ToolStripLabel toolStripLabel2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox tbEffectName;
    private System.Windows.Forms.Button buttonApply;
    private System.Windows.Forms.ToolStripButton toolStripBtLoop;
    private System.Windows.Forms.ToolStripButton toolStripBtPause;
    private System.Windows.Forms.ToolStripButton toolStripBtPropsNew;
    private ToolStripLabel toolStripLabel1;
    private Panel panel1;

	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.Container components = null;

/// <summary>
/// Constructor
/// </summary>
/// <param name="soundItemIn">Passed from propsEditor</param>
    public EffectsEditor(SoundItem soundItemIn)
	{
	    // The controls must exist before anything below sets text or fills lists.
	    InitializeComponent();
        soundItem = soundItemIn; // the soundItem to configure
        this.Text = appletName;
        fileName = soundItem.SoundFile;
        Icon = SoundDXManager.DXSoundIcon;

		// The device has to be chosen before InitializeControls, because building the secondary
		// buffer passes applicationDevice to it.
		InitDevice();
	    // Builds the buffer and replays the sound item's saved effects onto it, adding one list
	    // box entry per effect.
	    InitializeControls(soundItem.siEffects);

        toolStrip1.ShowItemToolTips = SoundDXManager.ShowTooltips;

        // Skin colors are applied last, after every control has been created and filled.
        if (SoundDXManager.UseAppSkinColor) // called from mixerEditor?
            AppSkinColor(SoundDXManager.SkinColor, SoundDXManager.UseAppSkinColor);
	}

    /// <summary>
    /// Colors the form itself and then, one by one, the tool strip, status strip, name box, effect
    /// combo and effect list.
    /// </summary>
    private void AppSkinColor(ColorGroup clrGrp, bool isSystemColors)
    {
        clrGrp.SetControlColors(this);
        clrGrp.SetControlColors(toolStrip1);
        clrGrp.SetControlColors(statusStrip1);
        clrGrp.SetControlColors(tbEffectName);
        clrGrp.SetControlColors(comboEffects);
        clrGrp.SetControlColors(listboxEffects);
    }

/// <summary>
/// Initialize controls and sound buffer with effects array passed.
/// </summary>
/// <param name="aList"></param>
    private void InitializeControls(List<SiEffect> aList)
    {
        // Blanks every label and zeroes and disables every slider and radio button before a fresh
        // load, so nothing from an earlier effect remains visible.
        ClearUItoInitialDefaults(true);

        // Loop mode and the loop button text start from the sound item's setting.
        loopPlay = soundItem.Looping;
        if (loopPlay) toolStripBtLoop.Text = "Loop Play";
        else toolStripBtLoop.Text = "Play Once";

	    // Builds a new buffer and disposes any old one, so every effect is gone before the saved
	    // list is replayed below.
	    MakeBufferFromSoundFile(fileName);

        // Entries are cleared before SetEffectsArray adds one per restored effect, which keeps
        // list box indexes aligned with the other two lists.
        listboxEffects.Items.Clear();
        SetEffectsArray(aList);
    }
/// <summary>
/// Selects the sound device for this window.
/// </summary>
	private void InitDevice()
	{
	    BufferDescription appBufferDescription = new BufferDescription();

        // The output group index is checked first. A result of -1 means no usable group: an error
        // box is shown and applicationDevice stays null.
        int outGroup = soundItem.OutputGroupIndex;
        outGroup = SoundDXManager.VerifyValidOutputGroup(outGroup);
        if (SoundDXManager.NOT_FOUND != outGroup)
        {
            OutputGroup grp = SoundDXManager.outputGroups[outGroup];
            // Only the group's first device is used for preview playback. It is checked with the
            // same NOT_FOUND convention before it is taken from the shared device table.
            int deviceIdx = grp.devices[0]; // take the first member
            deviceIdx = SoundDXManager.VerifyValidDevice(deviceIdx);
            if (SoundDXManager.NOT_FOUND != deviceIdx)
            {
                applicationDevice = SoundDXManager.applicationDevices[deviceIdx];
            }
            else
            {
                string devErrOutputGroup = "Device not Initialized and cannot be used. Check Output group for this Sound Item. Device index=" + deviceIdx.ToString();
	            System.Windows.Forms.MessageBox.Show(devErrOutputGroup, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        else
        {
            string devErrOutputGroup = "Unable to create sound device. Output group is invalid.";
	        System.Windows.Forms.MessageBox.Show(devErrOutputGroup, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
	}

    /// <summary>
    /// Turns Play, Stop and Pause on or off together. It is used while a buffer is being rebuilt,
    /// so nothing can be played in the meantime.
    /// </summary>
    private void EnableAllPlayButtons(bool enable)
    {
        toolStripBtPlay.Enabled = enable;
        toolStripBtStop.Enabled = enable;
        toolStripBtPause.Enabled = enable;
    }

	/// <summary>
	/// Sets the idle or the playing state. Passing true enables only Play; passing false enables
	/// only Stop and Pause.
	/// </summary>
	private void EnablePlayButton(bool playButtonEnable)
	{
		toolStripBtStop.Enabled = (!playButtonEnable);
        toolStripBtPause.Enabled = (!playButtonEnable);
		toolStripBtPlay.Enabled = (playButtonEnable);
	}

/// <summary>
/// Makes valid sound buffer.
/// </summary>
/// <param name="fname"></param>
	private void MakeBufferFromSoundFile(string fname)
	{
	    // All play buttons stay disabled unless the load below succeeds, so an empty name or a
	    // failed load leaves nothing playable.
	    EnableAllPlayButtons(false);

		// An empty name only sets the status text; any existing buffer is kept as it is.
		if (fname == "")
		{
			toolStripStatusLabel1.Text = "No sound file is selected. You must open a valid WAV file.";
		}
        else
        {
			// The previous buffer is stopped and disposed before a new one is made, so its effects
			// go away with it.
			if (null != appSecondaryBuffer)
			{
				appSecondaryBuffer.Stop();
				appSecondaryBuffer.Dispose();
			}
     
			BufferDescription appBufferDesc = new BufferDescription();
			// Effect control must be requested when the buffer is created. SetEffects in AddEffect
			// works only on a buffer made this way.
			appBufferDesc.ControlEffects = true;

			try
			{
				{
					// Reads the wave file from disk into a new secondary buffer on the chosen
					// device.
					appSecondaryBuffer = new SecondaryBuffer(fname, appBufferDesc, applicationDevice);
				}
			}
			catch (Microsoft.DirectX.DirectSound.BufferTooSmallException exc)
			{
				// Short-file and format errors go to the status bar only. The method returns with
				// the play buttons still disabled.
				toolStripStatusLabel1.Text = "Error Fx405: Wave file duration is too short to be used with effects. " + exc.Message; // sound file is valid, but just too small for effcts
				return;
			}
			catch (System.FormatException exc )
			{
				toolStripStatusLabel1.Text = "Error Fx406: Wave file format is not supported. Message: " + exc.Message;
				return;
			}
			catch (System.Exception exc)
			{
				// Any other failure is shown in a message box, again leaving the play buttons
				// disabled.
				string BufErrStr = "Error Fx407: Failed to create sound buffer. Message: " + exc.Message;
				System.Windows.Forms.MessageBox.Show(BufErrStr, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			if (null != appSecondaryBuffer)
			{
				fileName = fname; // only save valid loaded sound files
				path = System.IO.Path.GetFullPath(fileName);

				string name = System.IO.Path.GetFileName(fileName);
				// The title shows only the file name part. For example, a path ending in drum.wav
				// gives "drum.wav : Fx Editor - Sound Mill".
				this.Text = name + " : " + appletName;
				toolStripStatusLabel1.Text = "File loaded.";
				// Returns to the idle state: Play enabled, Stop and Pause disabled.
				EnablePlayButton(true);

				// user playSound button on toolbar to play buffer now
			}
		}
	}

    /// <summary>
    /// Triggered when a new effect is selected to add to list
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void comboEffects_SelectedValueChanged(object sender, System.EventArgs e)
    {
	    // The flag tells UpdateUI, which runs during the add when the new entry is selected, to
	    // copy the new effect's default values from the buffer into its fresh record instead of
	    // writing the record's values over them.
	    addingANewSIEffectFromUI = true;
        AddEffectToListbox(comboEffects.SelectedIndex, true);
	    // Reset at once, so later selections restore saved values rather than read defaults.
	    addingANewSIEffectFromUI = false;
    }

    /// <summary>
    /// Called when a new effect row from Combo is added to list
    /// </summary>
    /// <param name="effectIndex"></param>
    /// <param name="alsoAddToSoundItemList"></param>
    private void AddEffectToListbox(int effectIndex, bool alsoAddToSoundItemList)
    {
        string effName = string.Empty;

	    // Nothing can be added without a buffer, for example after a failed file load.
	    if (null == appSecondaryBuffer) 
	        return;

	    EffectInfo[] effInfoArr;
        // The candidate chain is the current one plus one empty slot at the end. That slot's
        // EffectSettings stays null, which later makes RestoreEditorEffectsFromSoundBuffer take
        // the buffer's defaults for it. Example: with Echo and Flanger already set, a 3-element
        // array is built and the switch fills only index 2.
        effInfoArr = new EffectInfo[effectDescAL.Count+1];
        effectDescAL.CopyTo(effInfoArr, 0);

        // Case numbers follow the combo order Chorus, Compressor, Distortion, Echo, Flanger,
        // Gargle, Waves Reverb, ParamEq. SetEffectsArray also passes a saved effect's type as this
        // index, so the two orders must agree. An index outside 0 to 7 fills nothing in the new
        // slot.
        switch (effectIndex)																	// order of items in effect combobox
        {
            case (int)SiEffectType.Chorus:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardChorusGuid; //dsfxGuidChorusSound;
                effName = "Chorus";

	            // A new record is made only for an add from the UI. While restoring, the record
	            // already sits in siEffectsList.
	            if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiChorus();
	            }
                break;

            case (int)SiEffectType.Compressor:	
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardCompressorGuid; //dsfxGuidCompressor;
                effName = "Compressor";

	            if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiCompressor();
	            }
                break;

            case (int)SiEffectType.Distortion:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardDistortionGuid; //dsfxGuidDistortionSound;
                effName = "Distortion";

	            if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiDistortion();
	            }
                break;

            case (int)SiEffectType.Echo:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardEchoGuid; //dsfxGuidEchoSound;
                effName = "Echo";

	            if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiEcho();
	            }
                break;

            case (int)SiEffectType.Flanger:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardFlangerGuid; //dsfxGuidFlangerSound;
                effName = "Flanger";

                if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiFlanger();
	            }
               break;

            case (int)SiEffectType.Gargle:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardGargleGuid; //dsfxGuidGargleSound;
                effName = "Gargle";

                if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiGargle();
	            }
                break;

            case (int)SiEffectType.WavesReverb:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardWavesReverbGuid; //dsfxGuidWavesReverbSound;
                effName = "Waves Reverb";

                if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiWavesReverb();
	            }
                break;

            case (int)SiEffectType.ParamEq:
                effInfoArr[effInfoArr.Length-1].description.GuidEffectClass = DSoundHelper.StandardParamEqGuid; //dsfxGuidParamEqSound;
                effName = "ParamEq";

                if (alsoAddToSoundItemList)
	            {
	                currSiEffect = new SiParamEq();
	            }
                break;
        }

		// Apply effect
        if (AddEffect(effInfoArr))
        {
            // The stored chain is replaced only after SetEffects has succeeded. The new chain now
            // holds the effect objects that AddEffect filled in.
            effectDescAL.Clear();
            effectDescAL.AddRange(effInfoArr);

			// Add new member to array and displays it in the list box
            listboxEffects.Items.Add(effName);

            // SiEffect objects in the currSiEffect[] array
            if (alsoAddToSoundItemList)
            {
	            // The record must be in the list before the selection below, because the selection
	            // handler looks it up by index and then loads the controls from it.
	            siEffectsList.Add(currSiEffect);
            }

            // Selects the last item in the list
            listboxEffects.SelectedIndex = listboxEffects.Items.Count - 1;
        }
    }

    /// <summary>
    /// Use when OK exiting app
    /// </summary> 
    /// <returns></returns>
    private List<SiEffect> GetEffectsArray()
    {
        // Returns the working list itself, not a copy.
        return siEffectsList;
    }

    /// <summary>
    /// Call at initialize of app to restore settings.
    /// </summary>
    /// <param name="aList"></param>
    private void SetEffectsArray(List<SiEffect> aList)
    {
	    // all edit changes use this list until user selects Save
        List<SiEffect> nList = SiEffect.CloneSIEffectsList(aList);
	    // Edits touch only this clone. The sound item keeps its own list until Apply clones this
	    // one back.
	    siEffectsList = nList;

        int idx = 0;
        int cnt = 0;
        // Each saved record is replayed in order. Its type chooses the effect, the chain is
        // rebuilt one effect longer each time, and selecting the new entry makes UpdateUI write
        // the record's saved values into the buffer.
        foreach (SiEffect si in siEffectsList)
        {
            // Cleared on every pass, so UpdateUI restores saved values instead of reading
            // defaults.
            addingANewSIEffectFromUI = false;
            // EffectType cast to int is used as the combo position in AddEffectToListbox's switch.
            idx = (int)si.EffectType;
	        AddEffectToListbox(idx, false);
            cnt++;
        }
    }

/// <summary>
/// Restores EffectInfo array arrEffInfo, from an array of editor EffectInfo structures, each of which 
/// contains an Effect object and the parameters associated with the effect.
/// Use to restore the editor window effects array, when effects are moved, deleted or added
/// </summary>
/// <param name="aEffInfoArr"></param>
/// <param name="count"></param>
    private void RestoreEditorEffectsFromSoundBuffer(EffectInfo[] aEffInfoArr, int count)
    {
        // count is arrEffInfo.Count
        for (int i = 0; i < count; i++)
        {
	        // A fresh struct is built for each slot, because SetEffects has just rebuilt the chain
	        // and the effect object for slot i has to be fetched from the buffer again.
	        EffectInfo aEI;
	        aEI = new EffectInfo();
            // GetEffects(i) returns the effect object in slot i as its concrete type, which the
            // type tests below rely on.
            aEI.Effect = appSecondaryBuffer.GetEffects(i);

            aEI.EffectSettings = aEffInfoArr[i].EffectSettings;
            aEI.description = aEffInfoArr[i].description;

            // For each known type, saved settings are pushed into the live effect. A slot with no
            // settings yet (a newly added one) takes the effect's current default parameters
            // instead. An unknown type keeps whatever settings it had.
            Type effType = aEI.Effect.GetType();

            if (typeof(ChorusEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((ChorusEffect)aEI.Effect).AllParameters = (EffectsChorus)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((ChorusEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(CompressorEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((CompressorEffect)aEI.Effect).AllParameters = (EffectsCompressor)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((CompressorEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(DistortionEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((DistortionEffect)aEI.Effect).AllParameters = (EffectsDistortion)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((DistortionEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(EchoEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((EchoEffect)aEI.Effect).AllParameters = (EffectsEcho)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((EchoEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(FlangerEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((FlangerEffect)aEI.Effect).AllParameters = (EffectsFlanger)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((FlangerEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(GargleEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((GargleEffect)aEI.Effect).AllParameters = (EffectsGargle)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((GargleEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(ParamEqEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((ParamEqEffect)aEI.Effect).AllParameters = (EffectsParamEq)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((ParamEqEffect)aEI.Effect).AllParameters;
            }
            else if (typeof(WavesReverbEffect) == effType)
            {
                if (aEI.EffectSettings != null)
                    ((WavesReverbEffect)aEI.Effect).AllParameters = (EffectsWavesReverb)aEI.EffectSettings;
                else
                    aEI.EffectSettings = ((WavesReverbEffect)aEI.Effect).AllParameters;
            }
            // The array element is overwritten because EffectInfo is a struct. This is how the
            // caller's array carries the new effect objects back.
            aEffInfoArr[i] = aEI;
        }
    }

    /// <summary>
    /// Private method to install a function in a buffer. The function is specified within the EffectInfo[] structure.
    /// This function does not re-create the stream buffer. Instead, it stops the current audio buffer if it is currently playing 
    /// and calls SecondaryBuffer.SetEffects(). 
    /// </summary>
    /// <param name="aEffInfoArr"></param> List of effects info added to sound to apply.
    private bool AddEffect(EffectInfo[] aEffInfoArr)
    {
	    EffectsReturnValue[] effectReturnedVals = null;
		EffectDescription[] descriptions = null;
		bool resumePlay = false;
	    int arrayLen = 0;
		int i;

        // A null array stands for an empty chain. arrayLen stays 0 and SetEffects receives a null
        // list, which is how DeleteEffect removes the last effect.
        if (null != aEffInfoArr)
        {
            descriptions = new EffectDescription[aEffInfoArr.Length]; // new EffectDescription
            arrayLen = aEffInfoArr.Length;
        }

        // The playback state is noted before the buffer is stopped, because effects are set on a
        // stopped buffer. Playback restarts afterwards only if it was running.
        if (appSecondaryBuffer.Status.Playing)
		    resumePlay = true;
		appSecondaryBuffer.Stop();

		// This forms a list of EffectDescription objects in the 'descriptions' array var.
        for (i = 0; i < arrayLen; i++)
			descriptions[i] = aEffInfoArr[i].description;

        try
        {
            // Every description is passed, so the whole chain is rebuilt each time, not just the
            // new slot.
            effectReturnedVals = appSecondaryBuffer.SetEffects(descriptions);
        }
        catch (Microsoft.DirectX.DirectXException)
        {
		    toolStripStatusLabel1.Text = "Unable to set effect on the buffer. Some effects can't be set on 8 bit wave files.";

            // The buffer may not be created properly because 3D effects cannot be set on an 8 bit buffer.
		    if (aEffInfoArr.Length <= 1)
			    return false;

		    // Retries with all but the last description, so the buffer keeps the chain it had
		    // before the failed add. Any error on the retry is ignored and the method reports
		    // false, so callers keep their old lists. Example: a chain of 3 that fails is retried
		    // as its first 2.
		    descriptions = new EffectDescription[aEffInfoArr.Length - 1];

            // Creates its own list of effects descriptions. The last description throws the exception.
            for (i = 0; i < arrayLen - 1; i++)
			    descriptions[i] = aEffInfoArr[i].description;

            try
            {
                appSecondaryBuffer.SetEffects(descriptions);
            }
            catch (Microsoft.DirectX.DirectXException)
            {
			    // Unable to set effect on the buffer. Some effects can't be set on 8 bit wave files
            }
			// Reached after either retry outcome. Playback is not resumed on this path.
			return false;
        }
        // Stores the object references and parameters set in the audio buffer in the effect info structure array passed in.
		RestoreEditorEffectsFromSoundBuffer(aEffInfoArr, arrayLen);

		// Restarts playback at position 0; the Looping flag follows the current loop mode.
		if (resumePlay)
			appSecondaryBuffer.Play(0, (loopPlay ? (BufferPlayFlags.Looping) : 0));

        // if effects were set returnedVals array contains LocatedInHardware or LocatedInSoftware values.
        if (null != aEffInfoArr)
        {
            // Success is judged only by the last slot's result, which is the effect just added.
            // Being located in hardware or in software both count as set. A null array always
            // returns false.
            if (EffectsReturnValue.LocatedInHardware == effectReturnedVals[aEffInfoArr.Length - 1] | EffectsReturnValue.LocatedInSoftware == effectReturnedVals[aEffInfoArr.Length - 1])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// When listbox selected, show the selected item on UI
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void listboxEffects_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Loads the selected slot into the controls, then reports it in the status bar by its
        // user-given name.
        UpdateOnSelectedIndexChanged();
        if (currSiEffect != null)
            toolStripStatusLabel1.Text = currSiEffect.Name +" selected.";
    }

    private void UpdateOnSelectedIndexChanged()
    {
        // A selection of -1 occurs when the list is cleared; nothing is loaded then.
        if (-1 == listboxEffects.SelectedIndex) return;
        currentIndex = listboxEffects.SelectedIndex; // index was selected.
        // The record and the effect slot share the list index, so both describe the same effect.
        currSiEffect = siEffectsList[currentIndex];
        // Setting the name box fires its TextChanged handler, which writes the same name back to
        // this record.
        tbEffectName.Text = currSiEffect.Name;

        isIgnoringSettings = true; // used to ignore slider change events so as not to call UpdateUI() twice.

        // MoveControls true sets slider ranges and positions and checks radio buttons. Checking a
        // radio button raises CheckedChanged, and the flag set above makes those events return
        // early.
        UpdateUI(true); // move on selected change.

        isIgnoringSettings = false;
    }

    /// <summary>
    /// Event for accessibility
    /// Updates the associated values
    /// </summary>
    private void UpdateUIAccessible()
    {
        // Screen-reader names are copied from the parameter labels, for example "Set Gain (dB)"
        // for a gain slider. Disabled sliders are skipped and keep their earlier names.
        if (true == trackbarSlider1.Enabled)
        {
            labelParamValue1.AccessibleName = labelParamName1.Text;
            trackbarSlider1.AccessibleName = "Set " + labelParamName1.Text;
        }
        if (true == trackbarSlider2.Enabled)
        {
            labelParamValue2.AccessibleName = labelParamName2.Text;
            trackbarSlider2.AccessibleName = "Set " + labelParamName2.Text;
        }
        if (true == trackbarSlider3.Enabled)
        {
            labelParamValue3.AccessibleName = labelParamName3.Text;
            trackbarSlider3.AccessibleName = "Set " + labelParamName3.Text;
        }
        if (true == trackbarSlider4.Enabled)
        {
            labelParamValue4.AccessibleName = labelParamName4.Text;
            trackbarSlider4.AccessibleName = "Set " + labelParamName4.Text;
        }
        if (true == trackbarSlider5.Enabled)
        {
            labelParamValue5.AccessibleName = labelParamName5.Text;
            trackbarSlider5.AccessibleName = "Set " + labelParamName5.Text;
        }
        if (true == trackbarSlider6.Enabled)
        {
            labelParamValue6.AccessibleName = labelParamName6.Text;
            trackbarSlider6.AccessibleName = "Set " + labelParamName6.Text;
        }
    }

/// <summary>
/// Update all UI controls from buffer
/// </summary>
/// <param name="MoveControls"></param>
    private void UpdateUI(bool MoveControls)
    {
	    // With MoveControls false, only the labels are blanked, so the sliders stay where the user
	    // is dragging them. With true, everything is reset and then re-enabled only for this
	    // effect's parameters.
	    ClearUItoInitialDefaults(MoveControls);

        // Reads the live effect for the selected slot; its runtime type picks the branch below.
        Type effectType = ((EffectInfo)effectDescAL[currentIndex]).Effect.GetType();
        object effect = ((EffectInfo)effectDescAL[currentIndex]).Effect;
        object settings = null;

        if (typeof(ChorusEffect) == effectType)
        {
            // The cast throws InvalidCastException if the record at this index is not a chorus record.
            SiChorus siChorusEffect = (SiChorus)currSiEffect;
	        // A newly added effect copies its buffer defaults into the record. A restored or
	        // selected effect writes the record's values into the buffer, so the parameters read
	        // next reflect the record.
	        if (addingANewSIEffectFromUI)
            {
		        siChorusEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siChorusEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            // Parameters are fetched after that read or write, so the controls show what the
            // buffer now holds.
            EffectsChorus par = ((ChorusEffect)effect).AllParameters;
            settings = par;

            // Minimum and Maximum are set before Value, because a TrackBar throws if Value lies
            // outside its range. The float limits and values are truncated toward zero by the int
            // casts.
            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)ChorusEffect.WetDryMixMin;
                trackbarSlider1.Maximum = (int)ChorusEffect.WetDryMixMax;
                trackbarSlider1.Value = (int)(par.WetDryMix);

                trackbarSlider2.Minimum = (int)ChorusEffect.DepthMin;
                trackbarSlider2.Maximum = (int)ChorusEffect.DepthMax;
                trackbarSlider2.Value = (int)(par.Depth);

                trackbarSlider3.Minimum = (int)ChorusEffect.FeedbackMin;
                trackbarSlider3.Maximum = (int)ChorusEffect.FeedbackMax;
                trackbarSlider3.Value = (int)(par.Feedback);

                trackbarSlider4.Minimum = (int)ChorusEffect.FrequencyMin;
                trackbarSlider4.Maximum = (int)ChorusEffect.FrequencyMax;
                trackbarSlider4.Value = (int)(par.Frequency);

                trackbarSlider5.Minimum = (int)ChorusEffect.DelayMin;
                trackbarSlider5.Maximum = (int)ChorusEffect.DelayMax;
                trackbarSlider5.Value = (int)(par.Delay);

                // Waveform 1 shows as sine and any other value as triangle. Phase codes 0 to 4 map
                // to -180, -90, 0, 90 and 180 degrees; any other code checks no phase button.
                if (1 == par.Waveform) radiobuttonRadioSine.Checked = true;
                else radiobuttonTriangle.Checked = true;

                if (0 == par.Phase) radiobuttonRadioNeg180.Checked = true;
                else if (1 == par.Phase) radiobuttonRadioNeg90.Checked = true;
                else if (2 == par.Phase) radiobuttonRadioZero.Checked = true;
                else if (3 == par.Phase) radiobuttonRadio90.Checked = true;
                else if (4 == par.Phase) radiobuttonRadio180.Checked = true;

                // Chorus uses five sliders and both radio groups. Slider 6 stays disabled from the
                // reset.
                groupboxFramePhase.Enabled = radiobuttonRadioNeg180.Enabled = radiobuttonRadioNeg90.Enabled = radiobuttonRadioZero.Enabled = radiobuttonRadio90.Enabled = radiobuttonRadio180.Enabled = groupboxFrameWaveform.Enabled = radiobuttonRadioSine.Enabled = radiobuttonTriangle.Enabled = trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = trackbarSlider5.Enabled = true;
            }
            // The labels show the exact float values, not the truncated slider positions.
            labelParamValue1.Text = (par.WetDryMix).ToString();
            labelParamName1.Text = "Wet/Dry Mix (%)";

            labelParamValue2.Text = (par.Depth).ToString();
            labelParamName2.Text = "Depth (%)";

            labelParamValue3.Text = (par.Feedback).ToString();
            labelParamName3.Text = "Feedback (%)";

            labelParamValue4.Text = (par.Frequency).ToString();
            labelParamName4.Text = "Frequency (Hz)";

            labelParamValue5.Text = (par.Delay).ToString();
            labelParamName5.Text = "Delay (ms)";
        }
        else if (typeof(CompressorEffect) == effectType)
        {
            // Follows the same read-or-write rule as the chorus branch. The compressor uses all
            // six sliders and no radio group.
            SiCompressor siComprEffect = (SiCompressor)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siComprEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siComprEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsCompressor par = ((CompressorEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)CompressorEffect.GainMin;
                trackbarSlider1.Maximum = (int)CompressorEffect.GainMax;
                trackbarSlider1.Value = (int)(par.Gain);

                // A fractional attack minimum truncates to a slider minimum of 0, and
                // GetAllValuesFromUIControls turns a 0 position back into 0.01.
                trackbarSlider2.Minimum = (int)CompressorEffect.AttackMin;
                trackbarSlider2.Maximum = (int)CompressorEffect.AttackMax;
                trackbarSlider2.Value = (int)(par.Attack);

                trackbarSlider3.Minimum = (int)CompressorEffect.ReleaseMin;
                trackbarSlider3.Maximum = (int)CompressorEffect.ReleaseMax;
                trackbarSlider3.Value = (int)(par.Release);

                trackbarSlider4.Minimum = (int)CompressorEffect.ThresholdMin;
                trackbarSlider4.Maximum = (int)CompressorEffect.ThresholdMax;
                trackbarSlider4.Value = (int)(par.Threshold);

                trackbarSlider5.Minimum = (int)CompressorEffect.RatioMin;
                trackbarSlider5.Maximum = (int)CompressorEffect.RatioMax;
                trackbarSlider5.Value = (int)(par.Ratio);

                trackbarSlider6.Minimum = (int)CompressorEffect.PreDelayMin;
                trackbarSlider6.Maximum = (int)CompressorEffect.PreDelayMax;
                trackbarSlider6.Value = (int)(par.Predelay);

                trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = trackbarSlider5.Enabled = trackbarSlider6.Enabled = true;
            }
            labelParamValue1.Text = (par.Gain).ToString();
            labelParamName1.Text = "Gain (dB)";

            labelParamName2.Text = "Attack (ms)";
            labelParamValue2.Text = (par.Attack).ToString();

            labelParamName3.Text = "Release (ms)";
            labelParamValue3.Text = (par.Release).ToString();

            labelParamName4.Text = "Threshold (dB)";
            labelParamValue4.Text = (par.Threshold).ToString();

            labelParamName5.Text = "Ratio (x:1)";
            labelParamValue5.Text = (par.Ratio).ToString();

            labelParamName6.Text = "Predelay (ms)";
            labelParamValue6.Text = (par.Predelay).ToString();
        }
        else if (typeof(DistortionEffect) == effectType)
        {
            // Distortion uses five sliders and no radio group. The record is read from or written
            // to the buffer exactly as in the chorus branch.
            SiDistortion siDistortionEffect = (SiDistortion)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siDistortionEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siDistortionEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsDistortion par = ((DistortionEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)DistortionEffect.GainMin;
                trackbarSlider1.Maximum = (int)DistortionEffect.GainMax;
                trackbarSlider1.Value = (int)(par.Gain);

                trackbarSlider2.Minimum = (int)DistortionEffect.EdgeMin;
                trackbarSlider2.Maximum = (int)DistortionEffect.EdgeMax;
                trackbarSlider2.Value = (int)(par.Edge);

                trackbarSlider3.Minimum = (int)DistortionEffect.PostEqCenterFrequencyMin;
                trackbarSlider3.Maximum = (int)DistortionEffect.PostEqCenterFrequencyMax;
                trackbarSlider3.Value = (int)(par.PostEqCenterFrequency);

                trackbarSlider4.Minimum = (int)DistortionEffect.PostEqBandwidthMin;
                trackbarSlider4.Maximum = (int)DistortionEffect.PostEqBandwidthMax;
                trackbarSlider4.Value = (int)(par.PostEqBandwidth);

                trackbarSlider5.Minimum = (int)DistortionEffect.PreLowPassCutoffMin;
                trackbarSlider5.Maximum = (int)DistortionEffect.PreLowPassCutoffMax;
                trackbarSlider5.Value = (int)(par.PreLowpassCutoff);

                trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = trackbarSlider5.Enabled = true;
            }
            labelParamName1.Text = "Gain (dB)";
            labelParamValue1.Text = (par.Gain).ToString();

            labelParamName2.Text = "Edge (%)";
            labelParamValue2.Text = (par.Edge).ToString();

            labelParamName3.Text = "PostEQ Center Freq (Hz)";
            labelParamValue3.Text = (par.PostEqCenterFrequency).ToString();

            labelParamName4.Text = "PostEQ Bandwidth (Hz)";
            labelParamValue4.Text = (par.PostEqBandwidth).ToString();

            labelParamName5.Text = "PreLowpass Cutoff (Hz)";
            labelParamValue5.Text = (par.PreLowpassCutoff).ToString();
        }
        else if (typeof(EchoEffect) == effectType)
        {
            // Echo uses five sliders and no radio group, with the same read-or-write rule as
            // above.
            SiEcho siEchoEffect = (SiEcho)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siEchoEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siEchoEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsEcho par = ((EchoEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)EchoEffect.WetDryMixMin;
                trackbarSlider1.Maximum = (int)EchoEffect.WetDryMixMax;
                trackbarSlider1.Value = (int)(par.WetDryMix);

                trackbarSlider2.Minimum = (int)EchoEffect.FeedbackMin;
                trackbarSlider2.Maximum = (int)EchoEffect.FeedbackMax;
                trackbarSlider2.Value = (int)(par.Feedback);

                trackbarSlider3.Minimum = (int)EchoEffect.LeftDelayMin;
                trackbarSlider3.Maximum = (int)EchoEffect.LeftDelayMax;
                trackbarSlider3.Value = (int)(par.LeftDelay);

                trackbarSlider4.Minimum = (int)EchoEffect.RightDelayMin;
                trackbarSlider4.Maximum = (int)EchoEffect.RightDelayMax;
                trackbarSlider4.Value = (int)(par.RightDelay);

                // PanDelay is an on/off value, so slider 5 gets a fixed range of 0 to 1, where 0
                // is off and 1 is on.
                trackbarSlider5.Minimum = 0;
                trackbarSlider5.Maximum = 1;
                trackbarSlider5.Value = (int)(par.PanDelay);

                trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = trackbarSlider5.Enabled = true;
            }
            labelParamName1.Text = "Wet/Dry Mix (%)";
            labelParamValue1.Text = (par.WetDryMix).ToString();

            labelParamName2.Text = "Feedback (%)";
            labelParamValue2.Text = (par.Feedback).ToString();

            labelParamName3.Text = "Left Delay (ms)";
            labelParamValue3.Text = (par.LeftDelay).ToString();

            labelParamName4.Text = "Right Delay (ms)";
            labelParamValue4.Text = (par.RightDelay).ToString();

            labelParamName5.Text = "Pan Delay (bool)";
            labelParamValue5.Text = (par.PanDelay).ToString();
        }
        else if (typeof(FlangerEffect) == effectType)
        {
            // Flanger uses the same five-slider layout and the same waveform and phase codes as
            // chorus.
            SiFlanger siFlangerEffect = (SiFlanger)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siFlangerEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siFlangerEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsFlanger par = ((FlangerEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)FlangerEffect.WetDryMixMin;
                trackbarSlider1.Maximum = (int)FlangerEffect.WetDryMixMax;
                trackbarSlider1.Value = (int)(par.WetDryMix);

                trackbarSlider2.Minimum = (int)FlangerEffect.DepthMin;
                trackbarSlider2.Maximum = (int)FlangerEffect.DepthMax;
                trackbarSlider2.Value = (int)(par.Depth);

                trackbarSlider3.Minimum = (int)FlangerEffect.FeedbackMin;
                trackbarSlider3.Maximum = (int)FlangerEffect.FeedbackMax;
                trackbarSlider3.Value = (int)(par.Feedback);

                trackbarSlider4.Minimum = (int)FlangerEffect.FrequencyMin;
                trackbarSlider4.Maximum = (int)FlangerEffect.FrequencyMax;
                trackbarSlider4.Value = (int)(par.Frequency);

                trackbarSlider5.Minimum = (int)FlangerEffect.DelayMin;
                trackbarSlider5.Maximum = (int)FlangerEffect.DelayMax;
                trackbarSlider5.Value = (int)(par.Delay);

                if (1 == par.Waveform) radiobuttonRadioSine.Checked = true;
                else radiobuttonTriangle.Checked = true;

                if (0 == par.Phase) radiobuttonRadioNeg180.Checked = true;
                else if (1 == par.Phase) radiobuttonRadioNeg90.Checked = true;
                else if (2 == par.Phase) radiobuttonRadioZero.Checked = true;
                else if (3 == par.Phase) radiobuttonRadio90.Checked = true;
                else if (4 == par.Phase) radiobuttonRadio180.Checked = true;

                groupboxFramePhase.Enabled = radiobuttonRadioNeg180.Enabled = radiobuttonRadioNeg90.Enabled = radiobuttonRadioZero.Enabled = radiobuttonRadio90.Enabled = radiobuttonRadio180.Enabled = groupboxFrameWaveform.Enabled = radiobuttonRadioSine.Enabled = radiobuttonTriangle.Enabled = trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = trackbarSlider5.Enabled = true;
            }
            labelParamName1.Text = "Wet/Dry Mix (%)";
            labelParamValue1.Text = (par.WetDryMix).ToString();

            labelParamName2.Text = "Depth (%)";
            labelParamValue2.Text = (par.Depth).ToString();

            labelParamName3.Text = "Feedback (%)";
            labelParamValue3.Text = (par.Feedback).ToString();

            labelParamName4.Text = "Frequency (Hz)";
            labelParamValue4.Text = (par.Frequency).ToString();

            labelParamName5.Text = "Delay (ms)";
            labelParamValue5.Text = (par.Delay).ToString();
        }
        else if (typeof(GargleEffect) == effectType)
        {
            // Gargle uses only slider 1 and the waveform group, with the same read-or-write rule
            // as the other branches.
            SiGargle siGargleEffect = (SiGargle)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siGargleEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siGargleEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsGargle par = ((GargleEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                // A fixed range of 1 to 1000 is used for the rate in Hz.
                trackbarSlider1.Minimum = (int)1;
                trackbarSlider1.Maximum = (int)1000;
                trackbarSlider1.Value = (int)(par.RateHz);

                // WaveShape 1 shows as square and any other value as triangle; the sine button
                // stays disabled.
                if (1 == par.WaveShape) radiobuttonSquare.Checked = true;
                else radiobuttonTriangle.Checked = true;

                groupboxFrameWaveform.Enabled = radiobuttonSquare.Enabled = radiobuttonTriangle.Enabled = trackbarSlider1.Enabled = true;
            }
            labelParamName1.Text = "Rate (Hz)";
            labelParamValue1.Text = (par.RateHz).ToString();
        }
        else if (typeof(ParamEqEffect) == effectType)
        {
            // The parametric equalizer uses three sliders, for center, bandwidth and gain.
            SiParamEq siParamEqEffect = (SiParamEq)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siParamEqEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siParamEqEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsParamEq par = ((ParamEqEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)ParamEqEffect.CenterMin;
                trackbarSlider1.Maximum = (int)ParamEqEffect.CenterMax;
                trackbarSlider1.Value = (int)(par.Center);

                trackbarSlider2.Minimum = (int)ParamEqEffect.BandwidthMin;
                trackbarSlider2.Maximum = (int)ParamEqEffect.BandwidthMax;
                trackbarSlider2.Value = (int)(par.Bandwidth);

                trackbarSlider3.Minimum = (int)ParamEqEffect.GainMin;
                trackbarSlider3.Maximum = (int)ParamEqEffect.GainMax;
                trackbarSlider3.Value = (int)(par.Gain);

                trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = true;
            }
            labelParamName1.Text = "Center Freq (Hz)";
            labelParamValue1.Text = (par.Center).ToString();

            labelParamName2.Text = "Bandwidth (Hz)";
            labelParamValue2.Text = (par.Bandwidth).ToString();

            labelParamName3.Text = "Gain (dB)";
            labelParamValue3.Text = (par.Gain).ToString();
        }
        else if (typeof(WavesReverbEffect) == effectType)
        {
            // Waves reverb uses four sliders, with the same read-or-write rule as above.
            SiWavesReverb siWavesReverbEffect = (SiWavesReverb)currSiEffect;
	        if (addingANewSIEffectFromUI)
            {
		        siWavesReverbEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }
            else
            {
                siWavesReverbEffect.WriteSIEffectsToSecondaryBuffer(appSecondaryBuffer, currentIndex);
            }

            EffectsWavesReverb par = ((WavesReverbEffect)effect).AllParameters;
            settings = par;

            if (MoveControls)
            {
                trackbarSlider1.Minimum = (int)WavesReverbEffect.InGainMin;
                trackbarSlider1.Maximum = (int)WavesReverbEffect.InGainMax;
                trackbarSlider1.Value = (int)(par.InGain);

                trackbarSlider2.Minimum = (int)WavesReverbEffect.ReverbMixMin;
                trackbarSlider2.Maximum = (int)WavesReverbEffect.ReverbMixMax;
                trackbarSlider2.Value = (int)(par.ReverbMix);

                // Reverb time and the high-frequency ratio are fractional, so their sliders work
                // in thousandths. A value of 1.5 becomes slider position 1500 and is divided by
                // 1000 again when read back.
                trackbarSlider3.Minimum = (int)((float)1000 * WavesReverbEffect.ReverbTimeMin);
                trackbarSlider3.Maximum = (int)((float)1000 * WavesReverbEffect.ReverbTimeMax);
                trackbarSlider3.Value = (int)((float)1000 * par.ReverbTime);

                trackbarSlider4.Minimum = (int)((float)1000 * WavesReverbEffect.HighFrequencyRtRatioMin);
                trackbarSlider4.Maximum = (int)((float)1000 * WavesReverbEffect.HighFrequencyRtRatioMax);
                trackbarSlider4.Value = (int)((float)1000 * par.HighFrequencyRtRatio);

                trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = true;
            }
            labelParamName1.Text = "In Gain (dB)";
            labelParamValue1.Text = (par.InGain).ToString();

            labelParamName2.Text = "Waves Reverb Mix (dB)";
            labelParamValue2.Text = (par.ReverbMix).ToString();

            labelParamName3.Text = "Waves Reverb Time (ms)";
            labelParamValue3.Text = (par.ReverbTime).ToString();

            labelParamName4.Text = "HighFreq RT Ratio (x:1)";
            labelParamValue4.Text = (par.HighFrequencyRtRatio).ToString();
        }
        // The slot keeps what the buffer now holds, so a later rebuild of the chain restores it.
        EffectInfo effInfoCurr = (EffectInfo)effectDescAL[currentIndex];
        effInfoCurr.EffectSettings = settings;
        effectDescAL[currentIndex] = effInfoCurr;
        // Accessible names are updated to follow the labels just set.
        UpdateUIAccessible();

        return;
    }

    /// <summary>
    /// Blanks all six name and value labels. With ClearControls true, it also disables both radio
    /// groups and every slider and sets each slider's minimum and value to 0. Minimum is set before
    /// Value so that 0 lies inside the range.
    /// </summary>
    private void ClearUItoInitialDefaults(bool ClearControls)
    {
	    // Sets all the labels info to blank
        labelParamName1.Text = string.Empty;
        labelParamValue1.Text = string.Empty;

        labelParamName2.Text = string.Empty;
        labelParamValue2.Text = string.Empty;

        labelParamName3.Text = string.Empty;
        labelParamValue3.Text = string.Empty;

        labelParamName4.Text = string.Empty;
        labelParamValue4.Text = string.Empty;

        labelParamName5.Text = string.Empty;
        labelParamValue5.Text = string.Empty;

        labelParamName6.Text = string.Empty;
        labelParamValue6.Text = string.Empty;

        if (ClearControls)
        {
            // Sets radiobuttons to false
            radiobuttonSquare.Enabled = false;
            radiobuttonTriangle.Enabled = false;
            radiobuttonRadioSine.Enabled = false;
            // Each group box copies the enabled state of one of its buttons, which is false here.
            groupboxFrameWaveform.Enabled = radiobuttonSquare.Enabled;

            // Sets radiobuttons to false
            radiobuttonRadioNeg180.Enabled = false;
            radiobuttonRadioNeg90.Enabled = false;
            radiobuttonRadioZero.Enabled = false;
            radiobuttonRadio90.Enabled = false;
            radiobuttonRadio180.Enabled = false;
            groupboxFramePhase.Enabled = radiobuttonRadioNeg180.Enabled;

            trackbarSlider1.Minimum = trackbarSlider2.Minimum = trackbarSlider3.Minimum = trackbarSlider4.Minimum = trackbarSlider5.Minimum = trackbarSlider6.Minimum = 0;
            trackbarSlider1.Value = trackbarSlider2.Value = trackbarSlider3.Value = trackbarSlider4.Value = trackbarSlider5.Value = trackbarSlider6.Value = 0;

            // Sets all out controls back to defaults
            trackbarSlider1.Enabled = trackbarSlider2.Enabled = trackbarSlider3.Enabled = trackbarSlider4.Enabled = trackbarSlider5.Enabled = trackbarSlider6.Enabled = false;
        }
    }

    /// <summary>
    /// For each slider, use the associated label to determine the paramater setting for the effect.
    /// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
    private void trackbarSliderScroll(object sender, System.EventArgs e)
    {
        // All six sliders share this handler, so any slider move rebuilds the whole parameter set
        // of the selected effect.
        GetAllValuesFromUIControls();
    }

    /// <summary>
    /// Read values from UI and transfer set them to the effect.
    /// </summary>
    private void GetAllValuesFromUIControls()
    {
	    // Returns while the UI is being filled from an effect, so radio changes made by the code
	    // are not treated as edits.
	    if (isIgnoringSettings) return;
        
	    // Unboxes a copy of the slot, so changes to its EffectSettings only take hold once the
	    // copy is stored back at the end. The Effect field is a reference, so setting
	    // AllParameters on it changes the buffer at once.
	    EffectInfo effInfoCurr = (EffectInfo)effectDescAL[currentIndex];

        Type effectType = effInfoCurr.Effect.GetType();

        // Each branch builds a full parameter struct from the controls, sets it on the live effect
        // and keeps it as the slot's settings. The record then reads the values back from the
        // buffer, so the record matches what the buffer holds.
        if (typeof(ChorusEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsChorus par = new EffectsChorus();
            par.WetDryMix = ((float)trackbarSlider1.Value);
            par.Frequency = ((float)trackbarSlider4.Value);
            par.Feedback = ((float)trackbarSlider3.Value);
            par.Depth = ((float)trackbarSlider2.Value);
            par.Delay = ((float)trackbarSlider5.Value);

            // Inverse of UpdateUI's codes: sine gives 1 and any other waveform gives 0; the phase
            // buttons give 0 to 4, from -180 to 180 degrees.
            if (radiobuttonRadioSine.Checked) par.Waveform = 1;
            else par.Waveform = 0;

            if (radiobuttonRadioNeg180.Checked) par.Phase = 0;
            else if (radiobuttonRadioNeg90.Checked) par.Phase = 1;
            else if (radiobuttonRadioZero.Checked) par.Phase = 2;
            else if (radiobuttonRadio90.Checked) par.Phase = 3;
            else if (radiobuttonRadio180.Checked) par.Phase = 4;

            effInfoCurr.EffectSettings = par;
            ((ChorusEffect)effInfoCurr.Effect).AllParameters = par;

            SiChorus siChorusEffect = (SiChorus)currSiEffect;
            siChorusEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(CompressorEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsCompressor par = new EffectsCompressor();
            par.Gain = ((float)trackbarSlider1.Value);
            float slider2val = (float)trackbarSlider2.Value;
            // Example: a slider at 0 sends 0.01 ms, and a slider at 5 sends 5 ms.
            if (slider2val == 0) 
                slider2val = (float)0.01; // MSDN: This property must be equal to or greater than the CompressorEffect.AttackMin value of 0.01 milliseconds. 
            par.Attack = slider2val;
            par.Release = ((float)trackbarSlider3.Value);
            par.Threshold = ((float)trackbarSlider4.Value);
            par.Ratio = ((float)trackbarSlider5.Value);
            par.Predelay = ((float)trackbarSlider6.Value);

            effInfoCurr.EffectSettings = par;
            ((CompressorEffect)effInfoCurr.Effect).AllParameters = par;

            SiCompressor siComprEffect = (SiCompressor)currSiEffect;
            siComprEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(DistortionEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsDistortion par = new EffectsDistortion();
            par.Gain = ((float)trackbarSlider1.Value);
            par.Edge = ((float)trackbarSlider2.Value);
            par.PostEqCenterFrequency = ((float)trackbarSlider3.Value);
            par.PostEqBandwidth = ((float)trackbarSlider4.Value);
            par.PreLowpassCutoff = ((float)trackbarSlider5.Value);

            effInfoCurr.EffectSettings = par;
            ((DistortionEffect)effInfoCurr.Effect).AllParameters = par;

            SiDistortion siDistortionEffect = (SiDistortion)currSiEffect;
            siDistortionEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(EchoEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsEcho par = new EffectsEcho();
            par.WetDryMix = ((float)trackbarSlider1.Value);
            par.Feedback = ((float)trackbarSlider2.Value);
            par.LeftDelay = ((float)trackbarSlider3.Value);
            par.RightDelay = ((float)trackbarSlider4.Value);
            // Slider 5 holds 0 or 1 for PanDelay.
            par.PanDelay = (int)(trackbarSlider5.Value);

            effInfoCurr.EffectSettings = par;
            ((EchoEffect)effInfoCurr.Effect).AllParameters = par;

            SiEcho siEchoEffect = (SiEcho)currSiEffect;
            siEchoEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(FlangerEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsFlanger par = new EffectsFlanger();
            par.WetDryMix = (float)trackbarSlider1.Value;
            par.Depth = (float)trackbarSlider2.Value;
            par.Feedback = (float)trackbarSlider3.Value;
            par.Frequency = (float)trackbarSlider4.Value;
            par.Delay = (float)trackbarSlider5.Value;

            if (radiobuttonRadioSine.Checked) par.Waveform = 1;
            else par.Waveform = 0;

            if (radiobuttonRadioNeg180.Checked) par.Phase = 0;
            else if (radiobuttonRadioNeg90.Checked) par.Phase = 1;
            else if (radiobuttonRadioZero.Checked) par.Phase = 2;
            else if (radiobuttonRadio90.Checked) par.Phase = 3;
            else if (radiobuttonRadio180.Checked) par.Phase = 4;

            effInfoCurr.EffectSettings = par;
            ((FlangerEffect)effInfoCurr.Effect).AllParameters = par;

            SiFlanger siFlangerEffect = (SiFlanger)currSiEffect;
            siFlangerEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(GargleEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsGargle par = new EffectsGargle();
            par.RateHz = (int)(trackbarSlider1.Value);

            // Square gives WaveShape 1 and triangle gives 0.
            if (radiobuttonSquare.Checked) par.WaveShape = 1;
            else par.WaveShape = 0;

            effInfoCurr.EffectSettings = par;
            ((GargleEffect)effInfoCurr.Effect).AllParameters = par;

            SiGargle siGargleEffect = (SiGargle)currSiEffect;
            siGargleEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(ParamEqEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsParamEq par = new EffectsParamEq();
            par.Center = ((float)trackbarSlider1.Value);
            par.Bandwidth = ((float)trackbarSlider2.Value);
            par.Gain = ((float)trackbarSlider3.Value);

            effInfoCurr.EffectSettings = par;
            ((ParamEqEffect)effInfoCurr.Effect).AllParameters = par;

            SiParamEq siParamEqEffect = (SiParamEq)currSiEffect;
            siParamEqEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }
        else if (typeof(WavesReverbEffect) == effectType)
        {
            // Sets the parameters for the effect to the info read in.
            EffectsWavesReverb par = new EffectsWavesReverb();
            par.InGain = ((float)trackbarSlider1.Value);
            par.ReverbMix = ((float)trackbarSlider2.Value);
            // Converts thousandths back to the effect's units: slider position 2500 gives 2.5.
            par.ReverbTime = (float)(0.001 * trackbarSlider3.Value);
            par.HighFrequencyRtRatio = (float)(0.001 * trackbarSlider4.Value);

            effInfoCurr.EffectSettings = par;
            ((WavesReverbEffect)effInfoCurr.Effect).AllParameters = par;

            SiWavesReverb siWavesReverbEffect = (SiWavesReverb)currSiEffect;
            siWavesReverbEffect.ReadSIEffectsFromSecondaryBuffer(appSecondaryBuffer, currentIndex);
        }

	    // set current value back to effInfo array
        effectDescAL[currentIndex] = effInfoCurr;

	    // Refreshes only the labels, leaving the sliders in place. Because the add flag is off,
	    // UpdateUI also writes the record's values to the buffer, and these are the values just
	    // read from it.
	    UpdateUI(false);
    }

    /// <summary>
    /// Performs all tasks associated with deleting an item from the list.
    /// </summary>
    private void DeleteEffect()
    {
        EffectInfo[] effInfoArr = null;

	    // Nothing happens without a selection.
	    if (-1 == listboxEffects.SelectedIndex)
	        return;

        // The record and the slot are removed at the same index before the list box entry, which
        // keeps the three lists aligned for the rebuild.
        siEffectsList.RemoveAt(listboxEffects.SelectedIndex);
	    currSiEffect = null;

        effectDescAL.RemoveAt(listboxEffects.SelectedIndex);
        if (effectDescAL.Count > 0)
        {
			// The remaining descriptions are sent to the buffer again, and
			// RestoreEditorEffectsFromSoundBuffer pushes their saved settings into the new effect
			// objects. Example: deleting slot 1 of Chorus, Echo, Gargle rebuilds the buffer with
			// Chorus and Gargle in slots 0 and 1.
			effInfoArr = new EffectInfo[effectDescAL.Count];
			effectDescAL.CopyTo(effInfoArr, 0);
            AddEffect(effInfoArr);
            // The stored chain takes the rebuilt effect objects before the selection reloads them.
            effectDescAL.Clear();
            effectDescAL.AddRange(effInfoArr);

			// The list entry is removed only after the rebuild. The selection then moves to the
			// first entry, which reloads the controls for it.
			listboxEffects.Items.RemoveAt(listboxEffects.SelectedIndex);
			listboxEffects.SelectedIndex = currentIndex = 0; 
        }
        else // there are no more elements in the list
        {
            effInfoArr = null;
            // An empty chain clears every effect from the buffer, and the controls go back to
            // their blank, disabled state.
            AddEffect(effInfoArr);
            listboxEffects.Items.Clear();
            ClearUItoInitialDefaults(true);
        }
    }

    /// <summary>
    /// When list changes, the buffer must be rebuilt.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void listboxEffects_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Pressing Delete in the list removes the selected effect, the same as the Delete button.
        if (e.KeyCode == Keys.Delete)
	        DeleteEffect();
    }

#region "Control Event Handlers"

    private void buttonOk_Click(object sender, System.EventArgs e)
    {
	    // Closing runs FormClosing, which stops and disposes the buffer. Edits that were not
	    // applied are dropped.
	    this.Close();
    }
              
    private void buttonDelete_Click(object sender, System.EventArgs e)
    {
	    DeleteEffect();
    }

    private void toolStripBtPlay_Click(object sender, System.EventArgs e)
    {
		if (null != appSecondaryBuffer)
		{
			// Plays from the current position, so playback resumes after Pause. The timer then
			// checks once per second to notice when a one-shot play ends.
			appSecondaryBuffer.Play(0, (loopPlay ? (BufferPlayFlags.Looping) : 0));
            timer1.Enabled = true;

			EnablePlayButton(false);
	        // Adding effects is blocked while playing. Stop, Pause or the timer re-enables the
	        // combo.
	        comboEffects.Enabled = false;
			toolStripStatusLabel1.Text = "Sound playing.";
		}
    }

    private void toolStripBtStop_Click(object sender, System.EventArgs e)
    {
	    Stop();
    }

    public void Stop()
    {
		// Public so the owner can stop the preview. isClosed keeps this method away from the
		// buffer after the form has closed; both operands of & are always evaluated.
		if (null != appSecondaryBuffer & !isClosed)
		{
			if (appSecondaryBuffer.Status.Playing)
			{
				// Unlike Pause, Stop rewinds to position 0, so the next Play starts from the
				// beginning.
				appSecondaryBuffer.Stop();
                appSecondaryBuffer.SetCurrentPosition(0); // resets play point to 0
                timer1.Enabled = false;

				EnablePlayButton(true);
		        comboEffects.Enabled = true;

				toolStripStatusLabel1.Text = "Sound stopped.";
			}
		}
    }

	private void EffectsEditor_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
	{
        // The timer is stopped first so its tick cannot query a buffer that is being disposed.
        timer1.Stop();
        timer1.Enabled = false;
		if (null != appSecondaryBuffer)
		{
            if (appSecondaryBuffer.Status.Playing) 
                appSecondaryBuffer.Stop();
        }
        // The buffer is released here when the window closes, not in Dispose.
        if (appSecondaryBuffer != null) 
            appSecondaryBuffer.Dispose();

        isClosed = true; // used by WinMME Propeditor to prevent calls to destroyed handle after window closed.
        // Tells the owning editor that this window has closed; the open-editor count drops by one
        // on each close.
        docMod.DocEditorWasClosed = true;
        docMod.DocOpenCount -= 1; // this editor closed.
	}

	private void timer1_Tick(object sender, System.EventArgs e)
	{
		// Runs every 1000 ms while playing. When the buffer is no longer playing, for example
		// after a Play Once reaches its end, it returns the controls to the idle state.
		if (null != appSecondaryBuffer)
		{
			if (appSecondaryBuffer.Status.Playing)
				return;
		}

		timer1.Enabled = false;
		EnablePlayButton(true);
		comboEffects.Enabled = true;
		toolStripStatusLabel1.Text = "Sound stopped.";
	}

    private void tbEffectName_TextChanged(object sender, EventArgs e)
    {
        // Renames the selected record as the user types. The list box keeps showing the effect
        // type, not this name.
        if (currSiEffect != null)
        {
            currSiEffect.Name = tbEffectName.Text;
        }
        else
        {
            toolStripStatusLabel1.Text = "No effect to name yet. Add one.";
        }
    }

    private void radiobuttonWaveformOrPhase_CheckedChanged(object sender, EventArgs e)
    {
	    // Every waveform and phase button routes here. One click fires it for both the button that
	    // turns off and the one that turns on, and each call rewrites the full parameter set.
	    GetAllValuesFromUIControls();
    }

    private void toolStripBtLoop_Click(object sender, EventArgs e)
    {
        // Only the flag changes. A sound that is already playing keeps its mode until it is played
        // again or the chain is rebuilt.
        loopPlay = !loopPlay;
        if (loopPlay) toolStripBtLoop.Text = "Loop Play";
        else toolStripBtLoop.Text = "Play Once";
    }

    private void toolStripBtPause_Click(object sender, EventArgs e)
    {
		if (null != appSecondaryBuffer)
		{
			if (appSecondaryBuffer.Status.Playing)
			{
				appSecondaryBuffer.Stop(); // keeps the current play position
                timer1.Enabled = false;

				// Pause leaves the play position where it is, so Play continues from there.
				EnablePlayButton(true);
		        comboEffects.Enabled = true;

				toolStripStatusLabel1.Text = "Sound paused.";
			}
		}
    }
    #endregion "Control Event Handlers"

    private void buttonClose_Click(object sender, EventArgs e)
    {
        // Closes without applying; FormClosing does the cleanup.
        this.Close();
    }

    private void buttonApply_Click(object sender, EventArgs e)
    {
        // A clone is stored, so later edits in this window do not reach the sound item until Apply
        // is pressed again. The loop mode is saved at the same time.
        soundItem.siEffects = SiEffect.CloneSIEffectsList(siEffectsList);
        soundItem.Looping = loopPlay;
        // Marks the document as changed for the owning editor.
        docMod.IsModified = true;
    }

    private void toolStripBtPropsNew_Click(object sender, EventArgs e)
    {
        // After confirmation, the editor restarts from an empty list: the stored chain and the
        // name box are cleared, and the buffer is rebuilt from the file with no effects. The sound
        // item keeps its effects until Apply.
        DialogResult res = MessageBox.Show("This will delete all effects configured for this Sound Item. Do you wish to proceed?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        if (DialogResult.Yes == res)
        {
            List<SiEffect> siEff = new List<SiEffect>();
            // An empty chain must be in place before InitializeControls, so the restart carries
            // nothing over from the old chain.
            this.effectDescAL = new ArrayList();
            tbEffectName.Text = "";
            InitializeControls(siEff);
        }
    }

    /// <summary>
    /// A structure used by the effects application that contains the effect object associated 
    /// with the actual effect, the parameter values for the effect and the effect description
    /// structure.
    /// </summary>
    [Serializable]
    internal struct EffectInfo
    {
        /// <summary>
        /// SetEffects description for this slot; its GuidEffectClass picks the kind of effect.
        /// </summary>
        internal EffectDescription description;
        /// <summary>
        /// Boxed parameter struct (for example EffectsEcho) last applied to this slot. It is null
        /// for a newly added slot until the buffer's defaults are read in.
        /// </summary>
        internal object EffectSettings;
        /// <summary>
        /// Live effect object, fetched from the buffer again after each rebuild. Its runtime type
        /// drives every type test in this form.
        /// </summary>
        internal object Effect;
    }
#region "Windows Form Designer generated code"
    /// <summary>
    /// Releases the designer components; the sound buffer is disposed in FormClosing instead.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

	/// <summary>
	/// Builds and lays out the controls at a fixed size of 700 by 516. All six sliders share one
	/// Scroll handler, and every waveform and phase button shares one CheckedChanged handler. The
	/// Apply button runs buttonApply_Click, the combo items are listed in the order
	/// AddEffectToListbox's switch expects, and the timer ticks every 1000 ms.
	/// </summary>
	private void InitializeComponent()
	{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EffectsEditor));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripBtPlay = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripBtLoop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtPropsNew = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tbEffectName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonApply = new System.Windows.Forms.Button();
            this.groupboxEffects = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.listboxEffects = new System.Windows.Forms.ListBox();
            this.comboEffects = new System.Windows.Forms.ComboBox();
            this.groupboxFrame = new System.Windows.Forms.GroupBox();
            this.groupboxFramePhase = new System.Windows.Forms.GroupBox();
            this.radiobuttonRadioNeg180 = new System.Windows.Forms.RadioButton();
            this.radiobuttonRadioNeg90 = new System.Windows.Forms.RadioButton();
            this.radiobuttonRadioZero = new System.Windows.Forms.RadioButton();
            this.radiobuttonRadio90 = new System.Windows.Forms.RadioButton();
            this.radiobuttonRadio180 = new System.Windows.Forms.RadioButton();
            this.labelParamName1 = new System.Windows.Forms.Label();
            this.groupboxFrameWaveform = new System.Windows.Forms.GroupBox();
            this.radiobuttonSquare = new System.Windows.Forms.RadioButton();
            this.radiobuttonTriangle = new System.Windows.Forms.RadioButton();
            this.radiobuttonRadioSine = new System.Windows.Forms.RadioButton();
            this.labelStatic4 = new System.Windows.Forms.Label();
            this.labelParamValue1 = new System.Windows.Forms.Label();
            this.labelStatic3 = new System.Windows.Forms.Label();
            this.trackbarSlider1 = new System.Windows.Forms.TrackBar();
            this.labelParamMax6 = new System.Windows.Forms.Label();
            this.labelParamMin1 = new System.Windows.Forms.Label();
            this.labelParamMin6 = new System.Windows.Forms.Label();
            this.labelParamMax1 = new System.Windows.Forms.Label();
            this.trackbarSlider6 = new System.Windows.Forms.TrackBar();
            this.labelParamName2 = new System.Windows.Forms.Label();
            this.labelParamValue6 = new System.Windows.Forms.Label();
            this.labelParamValue2 = new System.Windows.Forms.Label();
            this.labelParamName6 = new System.Windows.Forms.Label();
            this.trackbarSlider2 = new System.Windows.Forms.TrackBar();
            this.labelParamMax5 = new System.Windows.Forms.Label();
            this.labelParamMin2 = new System.Windows.Forms.Label();
            this.labelParamMin5 = new System.Windows.Forms.Label();
            this.labelParamMax2 = new System.Windows.Forms.Label();
            this.trackbarSlider5 = new System.Windows.Forms.TrackBar();
            this.labelParamName3 = new System.Windows.Forms.Label();
            this.labelParamValue5 = new System.Windows.Forms.Label();
            this.labelParamValue3 = new System.Windows.Forms.Label();
            this.labelParamName5 = new System.Windows.Forms.Label();
            this.trackbarSlider3 = new System.Windows.Forms.TrackBar();
            this.labelParamMax4 = new System.Windows.Forms.Label();
            this.labelParamMin3 = new System.Windows.Forms.Label();
            this.labelParamMin4 = new System.Windows.Forms.Label();
            this.labelParamMax3 = new System.Windows.Forms.Label();
            this.trackbarSlider4 = new System.Windows.Forms.TrackBar();
            this.labelParamName4 = new System.Windows.Forms.Label();
            this.labelParamValue4 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupboxEffects.SuspendLayout();
            this.groupboxFrame.SuspendLayout();
            this.groupboxFramePhase.SuspendLayout();
            this.groupboxFrameWaveform.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider4)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripBtPlay,
            this.toolStripBtStop,
            this.toolStripBtPause,
            this.toolStripLabel2,
            this.toolStripBtLoop,
            this.toolStripSeparator1,
            this.toolStripBtPropsNew});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(692, 25);
            this.toolStrip1.TabIndex = 15;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripLabel1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripLabel1.Image")));
            this.toolStripLabel1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(16, 22);
            this.toolStripLabel1.Text = "Fx Editor Tools";
            // 
            // toolStripBtPlay
            // 
            this.toolStripBtPlay.AutoSize = false;
            this.toolStripBtPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtPlay.Image = global::Sollemex.DXSound.Properties.Resources.Play16;
            this.toolStripBtPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtPlay.Name = "toolStripBtPlay";
            this.toolStripBtPlay.Size = new System.Drawing.Size(32, 22);
            this.toolStripBtPlay.Text = "Play";
            this.toolStripBtPlay.ToolTipText = "Play";
            this.toolStripBtPlay.Click += new System.EventHandler(this.toolStripBtPlay_Click);
            // 
            // toolStripBtStop
            // 
            this.toolStripBtStop.AutoSize = false;
            this.toolStripBtStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtStop.Image = global::Sollemex.DXSound.Properties.Resources.Stop16;
            this.toolStripBtStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtStop.Name = "toolStripBtStop";
            this.toolStripBtStop.Size = new System.Drawing.Size(32, 22);
            this.toolStripBtStop.Text = "Stop";
            this.toolStripBtStop.ToolTipText = "Stop";
            this.toolStripBtStop.Click += new System.EventHandler(this.toolStripBtStop_Click);
            // 
            // toolStripBtPause
            // 
            this.toolStripBtPause.AutoSize = false;
            this.toolStripBtPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtPause.Image = global::Sollemex.DXSound.Properties.Resources.Pause16;
            this.toolStripBtPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtPause.Name = "toolStripBtPause";
            this.toolStripBtPause.Size = new System.Drawing.Size(32, 22);
            this.toolStripBtPause.Text = "Pause";
            this.toolStripBtPause.Click += new System.EventHandler(this.toolStripBtPause_Click);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.AutoSize = false;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(15, 22);
            this.toolStripLabel2.Text = "        ";
            // 
            // toolStripBtLoop
            // 
            this.toolStripBtLoop.AccessibleDescription = "Play Once or Loop";
            this.toolStripBtLoop.AccessibleName = "Loop Play";
            this.toolStripBtLoop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtLoop.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtLoop.Image")));
            this.toolStripBtLoop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtLoop.Name = "toolStripBtLoop";
            this.toolStripBtLoop.Size = new System.Drawing.Size(57, 22);
            this.toolStripBtLoop.Text = "Loop Play";
            this.toolStripBtLoop.Click += new System.EventHandler(this.toolStripBtLoop_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtPropsNew
            // 
            this.toolStripBtPropsNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBtPropsNew.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtPropsNew.Image")));
            this.toolStripBtPropsNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtPropsNew.Name = "toolStripBtPropsNew";
            this.toolStripBtPropsNew.Size = new System.Drawing.Size(23, 22);
            this.toolStripBtPropsNew.Text = "Delete All Effects";
            this.toolStripBtPropsNew.Click += new System.EventHandler(this.toolStripBtPropsNew_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 464);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(692, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(42, 17);
            this.toolStripStatusLabel1.Text = "Ready.";
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Controls.Add(this.tableLayoutPanel1);
            this.panelMain.Controls.Add(this.groupboxEffects);
            this.panelMain.Controls.Add(this.groupboxFrame);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 25);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(692, 439);
            this.panelMain.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tbEffectName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(12, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(363, 32);
            this.panel1.TabIndex = 78;
            // 
            // tbEffectName
            // 
            this.tbEffectName.AccessibleName = "Effect Name";
            this.tbEffectName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tbEffectName.Location = new System.Drawing.Point(3, 3);
            this.tbEffectName.Name = "tbEffectName";
            this.tbEffectName.Size = new System.Drawing.Size(128, 21);
            this.tbEffectName.TabIndex = 10;
            this.tbEffectName.TextChanged += new System.EventHandler(this.tbEffectName_TextChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(144, 6);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 75;
            this.label3.Text = "Effect Name";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.buttonApply, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 409);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(692, 30);
            this.tableLayoutPanel1.TabIndex = 77;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(620, 3);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(67, 23);
            this.buttonClose.TabIndex = 500;
            this.buttonClose.Text = "&Close";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(520, 3);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(67, 23);
            this.buttonApply.TabIndex = 501;
            this.buttonApply.Text = "&Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            // 
            // groupboxEffects
            // 
            this.groupboxEffects.Controls.Add(this.label1);
            this.groupboxEffects.Controls.Add(this.buttonDelete);
            this.groupboxEffects.Controls.Add(this.listboxEffects);
            this.groupboxEffects.Controls.Add(this.comboEffects);
            this.groupboxEffects.Location = new System.Drawing.Point(8, 35);
            this.groupboxEffects.Name = "groupboxEffects";
            this.groupboxEffects.Size = new System.Drawing.Size(144, 306);
            this.groupboxEffects.TabIndex = 100;
            this.groupboxEffects.TabStop = false;
            this.groupboxEffects.Text = "Effects Selector";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(26, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Add";
            // 
            // buttonDelete
            // 
            this.buttonDelete.AccessibleDescription = "Delete Selected Effect";
            this.buttonDelete.AccessibleName = "Delete Effect";
            this.buttonDelete.Location = new System.Drawing.Point(38, 272);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(64, 24);
            this.buttonDelete.TabIndex = 130;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // listboxEffects
            // 
            this.listboxEffects.AccessibleName = "Effects List";
            this.listboxEffects.Location = new System.Drawing.Point(6, 72);
            this.listboxEffects.Name = "listboxEffects";
            this.listboxEffects.Size = new System.Drawing.Size(128, 186);
            this.listboxEffects.TabIndex = 120;
            this.listboxEffects.SelectedIndexChanged += new System.EventHandler(this.listboxEffects_SelectedIndexChanged);
            this.listboxEffects.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listboxEffects_KeyUp);
            // 
            // comboEffects
            // 
            this.comboEffects.AccessibleName = "Add Effect";
            this.comboEffects.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboEffects.Items.AddRange(new object[] {
            "Chorus",
            "Compressor",
            "Distortion",
            "Echo",
            "Flanger",
            "Gargle",
            "Waves Reverb",
            "ParamEq"});
            this.comboEffects.Location = new System.Drawing.Point(6, 40);
            this.comboEffects.Name = "comboEffects";
            this.comboEffects.Size = new System.Drawing.Size(128, 21);
            this.comboEffects.TabIndex = 110;
            this.comboEffects.SelectedValueChanged += new System.EventHandler(this.comboEffects_SelectedValueChanged);
            // 
            // groupboxFrame
            // 
            this.groupboxFrame.Controls.Add(this.groupboxFramePhase);
            this.groupboxFrame.Controls.Add(this.labelParamName1);
            this.groupboxFrame.Controls.Add(this.groupboxFrameWaveform);
            this.groupboxFrame.Controls.Add(this.labelStatic4);
            this.groupboxFrame.Controls.Add(this.labelParamValue1);
            this.groupboxFrame.Controls.Add(this.labelStatic3);
            this.groupboxFrame.Controls.Add(this.trackbarSlider1);
            this.groupboxFrame.Controls.Add(this.labelParamMax6);
            this.groupboxFrame.Controls.Add(this.labelParamMin1);
            this.groupboxFrame.Controls.Add(this.labelParamMin6);
            this.groupboxFrame.Controls.Add(this.labelParamMax1);
            this.groupboxFrame.Controls.Add(this.trackbarSlider6);
            this.groupboxFrame.Controls.Add(this.labelParamName2);
            this.groupboxFrame.Controls.Add(this.labelParamValue6);
            this.groupboxFrame.Controls.Add(this.labelParamValue2);
            this.groupboxFrame.Controls.Add(this.labelParamName6);
            this.groupboxFrame.Controls.Add(this.trackbarSlider2);
            this.groupboxFrame.Controls.Add(this.labelParamMax5);
            this.groupboxFrame.Controls.Add(this.labelParamMin2);
            this.groupboxFrame.Controls.Add(this.labelParamMin5);
            this.groupboxFrame.Controls.Add(this.labelParamMax2);
            this.groupboxFrame.Controls.Add(this.trackbarSlider5);
            this.groupboxFrame.Controls.Add(this.labelParamName3);
            this.groupboxFrame.Controls.Add(this.labelParamValue5);
            this.groupboxFrame.Controls.Add(this.labelParamValue3);
            this.groupboxFrame.Controls.Add(this.labelParamName5);
            this.groupboxFrame.Controls.Add(this.trackbarSlider3);
            this.groupboxFrame.Controls.Add(this.labelParamMax4);
            this.groupboxFrame.Controls.Add(this.labelParamMin3);
            this.groupboxFrame.Controls.Add(this.labelParamMin4);
            this.groupboxFrame.Controls.Add(this.labelParamMax3);
            this.groupboxFrame.Controls.Add(this.trackbarSlider4);
            this.groupboxFrame.Controls.Add(this.labelParamName4);
            this.groupboxFrame.Controls.Add(this.labelParamValue4);
            this.groupboxFrame.Location = new System.Drawing.Point(158, 35);
            this.groupboxFrame.Name = "groupboxFrame";
            this.groupboxFrame.Size = new System.Drawing.Size(525, 370);
            this.groupboxFrame.TabIndex = 200;
            this.groupboxFrame.TabStop = false;
            this.groupboxFrame.Text = "Parameters";
            // 
            // groupboxFramePhase
            // 
            this.groupboxFramePhase.Controls.Add(this.radiobuttonRadioNeg180);
            this.groupboxFramePhase.Controls.Add(this.radiobuttonRadioNeg90);
            this.groupboxFramePhase.Controls.Add(this.radiobuttonRadioZero);
            this.groupboxFramePhase.Controls.Add(this.radiobuttonRadio90);
            this.groupboxFramePhase.Controls.Add(this.radiobuttonRadio180);
            this.groupboxFramePhase.Location = new System.Drawing.Point(268, 322);
            this.groupboxFramePhase.Name = "groupboxFramePhase";
            this.groupboxFramePhase.Size = new System.Drawing.Size(248, 42);
            this.groupboxFramePhase.TabIndex = 400;
            this.groupboxFramePhase.TabStop = false;
            this.groupboxFramePhase.Text = "Phase (Degrees)";
            // 
            // radiobuttonRadioNeg180
            // 
            this.radiobuttonRadioNeg180.Location = new System.Drawing.Point(6, 16);
            this.radiobuttonRadioNeg180.Name = "radiobuttonRadioNeg180";
            this.radiobuttonRadioNeg180.Size = new System.Drawing.Size(48, 16);
            this.radiobuttonRadioNeg180.TabIndex = 410;
            this.radiobuttonRadioNeg180.Text = "-180";
            this.radiobuttonRadioNeg180.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // radiobuttonRadioNeg90
            // 
            this.radiobuttonRadioNeg90.Location = new System.Drawing.Point(60, 16);
            this.radiobuttonRadioNeg90.Name = "radiobuttonRadioNeg90";
            this.radiobuttonRadioNeg90.Size = new System.Drawing.Size(42, 16);
            this.radiobuttonRadioNeg90.TabIndex = 420;
            this.radiobuttonRadioNeg90.Text = "-90";
            this.radiobuttonRadioNeg90.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // radiobuttonRadioZero
            // 
            this.radiobuttonRadioZero.Location = new System.Drawing.Point(110, 16);
            this.radiobuttonRadioZero.Name = "radiobuttonRadioZero";
            this.radiobuttonRadioZero.Size = new System.Drawing.Size(30, 16);
            this.radiobuttonRadioZero.TabIndex = 430;
            this.radiobuttonRadioZero.Text = "0";
            this.radiobuttonRadioZero.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // radiobuttonRadio90
            // 
            this.radiobuttonRadio90.Location = new System.Drawing.Point(146, 16);
            this.radiobuttonRadio90.Name = "radiobuttonRadio90";
            this.radiobuttonRadio90.Size = new System.Drawing.Size(42, 16);
            this.radiobuttonRadio90.TabIndex = 440;
            this.radiobuttonRadio90.Text = "90";
            this.radiobuttonRadio90.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // radiobuttonRadio180
            // 
            this.radiobuttonRadio180.Location = new System.Drawing.Point(194, 16);
            this.radiobuttonRadio180.Name = "radiobuttonRadio180";
            this.radiobuttonRadio180.Size = new System.Drawing.Size(48, 16);
            this.radiobuttonRadio180.TabIndex = 450;
            this.radiobuttonRadio180.Text = "180";
            this.radiobuttonRadio180.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // labelParamName1
            // 
            this.labelParamName1.Location = new System.Drawing.Point(6, 43);
            this.labelParamName1.Name = "labelParamName1";
            this.labelParamName1.Size = new System.Drawing.Size(117, 13);
            this.labelParamName1.TabIndex = 66;
            this.labelParamName1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupboxFrameWaveform
            // 
            this.groupboxFrameWaveform.Controls.Add(this.radiobuttonSquare);
            this.groupboxFrameWaveform.Controls.Add(this.radiobuttonTriangle);
            this.groupboxFrameWaveform.Controls.Add(this.radiobuttonRadioSine);
            this.groupboxFrameWaveform.Location = new System.Drawing.Point(9, 322);
            this.groupboxFrameWaveform.Name = "groupboxFrameWaveform";
            this.groupboxFrameWaveform.Size = new System.Drawing.Size(210, 42);
            this.groupboxFrameWaveform.TabIndex = 300;
            this.groupboxFrameWaveform.TabStop = false;
            this.groupboxFrameWaveform.Text = "Waveform";
            // 
            // radiobuttonSquare
            // 
            this.radiobuttonSquare.Location = new System.Drawing.Point(88, 16);
            this.radiobuttonSquare.Name = "radiobuttonSquare";
            this.radiobuttonSquare.Size = new System.Drawing.Size(64, 16);
            this.radiobuttonSquare.TabIndex = 320;
            this.radiobuttonSquare.Text = "Square";
            this.radiobuttonSquare.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // radiobuttonTriangle
            // 
            this.radiobuttonTriangle.Location = new System.Drawing.Point(16, 16);
            this.radiobuttonTriangle.Name = "radiobuttonTriangle";
            this.radiobuttonTriangle.Size = new System.Drawing.Size(69, 16);
            this.radiobuttonTriangle.TabIndex = 310;
            this.radiobuttonTriangle.Text = "Triangle";
            this.radiobuttonTriangle.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // radiobuttonRadioSine
            // 
            this.radiobuttonRadioSine.Location = new System.Drawing.Point(152, 16);
            this.radiobuttonRadioSine.Name = "radiobuttonRadioSine";
            this.radiobuttonRadioSine.Size = new System.Drawing.Size(48, 16);
            this.radiobuttonRadioSine.TabIndex = 330;
            this.radiobuttonRadioSine.Text = "Sine";
            this.radiobuttonRadioSine.CheckedChanged += new System.EventHandler(this.radiobuttonWaveformOrPhase_CheckedChanged);
            // 
            // labelStatic4
            // 
            this.labelStatic4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatic4.Location = new System.Drawing.Point(464, 19);
            this.labelStatic4.Name = "labelStatic4";
            this.labelStatic4.Size = new System.Drawing.Size(52, 16);
            this.labelStatic4.TabIndex = 99;
            this.labelStatic4.Text = "Max";
            this.labelStatic4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamValue1
            // 
            this.labelParamValue1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParamValue1.Location = new System.Drawing.Point(131, 43);
            this.labelParamValue1.Name = "labelParamValue1";
            this.labelParamValue1.Size = new System.Drawing.Size(67, 16);
            this.labelParamValue1.TabIndex = 67;
            this.labelParamValue1.Text = "Value";
            this.labelParamValue1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelStatic3
            // 
            this.labelStatic3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelStatic3.Location = new System.Drawing.Point(209, 19);
            this.labelStatic3.Name = "labelStatic3";
            this.labelStatic3.Size = new System.Drawing.Size(52, 16);
            this.labelStatic3.TabIndex = 97;
            this.labelStatic3.Text = "Min";
            this.labelStatic3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // trackbarSlider1
            // 
            this.trackbarSlider1.Location = new System.Drawing.Point(263, 43);
            this.trackbarSlider1.Name = "trackbarSlider1";
            this.trackbarSlider1.Size = new System.Drawing.Size(195, 42);
            this.trackbarSlider1.TabIndex = 210;
            this.trackbarSlider1.Text = "Slider1";
            this.trackbarSlider1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarSlider1.Scroll += new System.EventHandler(this.trackbarSliderScroll);
            // 
            // labelParamMax6
            // 
            this.labelParamMax6.Location = new System.Drawing.Point(464, 283);
            this.labelParamMax6.Name = "labelParamMax6";
            this.labelParamMax6.Size = new System.Drawing.Size(52, 13);
            this.labelParamMax6.TabIndex = 95;
            this.labelParamMax6.Text = "max";
            this.labelParamMax6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMin1
            // 
            this.labelParamMin1.Location = new System.Drawing.Point(203, 43);
            this.labelParamMin1.Name = "labelParamMin1";
            this.labelParamMin1.Size = new System.Drawing.Size(60, 16);
            this.labelParamMin1.TabIndex = 69;
            this.labelParamMin1.Text = "min";
            this.labelParamMin1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMin6
            // 
            this.labelParamMin6.Location = new System.Drawing.Point(203, 283);
            this.labelParamMin6.Name = "labelParamMin6";
            this.labelParamMin6.Size = new System.Drawing.Size(60, 16);
            this.labelParamMin6.TabIndex = 94;
            this.labelParamMin6.Text = "min";
            this.labelParamMin6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMax1
            // 
            this.labelParamMax1.Location = new System.Drawing.Point(464, 51);
            this.labelParamMax1.Name = "labelParamMax1";
            this.labelParamMax1.Size = new System.Drawing.Size(52, 13);
            this.labelParamMax1.TabIndex = 70;
            this.labelParamMax1.Text = "max";
            this.labelParamMax1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // trackbarSlider6
            // 
            this.trackbarSlider6.Location = new System.Drawing.Point(263, 283);
            this.trackbarSlider6.Name = "trackbarSlider6";
            this.trackbarSlider6.Size = new System.Drawing.Size(195, 42);
            this.trackbarSlider6.TabIndex = 260;
            this.trackbarSlider6.Text = "Slider1";
            this.trackbarSlider6.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarSlider6.Scroll += new System.EventHandler(this.trackbarSliderScroll);
            // 
            // labelParamName2
            // 
            this.labelParamName2.Location = new System.Drawing.Point(6, 91);
            this.labelParamName2.Name = "labelParamName2";
            this.labelParamName2.Size = new System.Drawing.Size(117, 13);
            this.labelParamName2.TabIndex = 71;
            this.labelParamName2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelParamValue6
            // 
            this.labelParamValue6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParamValue6.Location = new System.Drawing.Point(131, 283);
            this.labelParamValue6.Name = "labelParamValue6";
            this.labelParamValue6.Size = new System.Drawing.Size(67, 16);
            this.labelParamValue6.TabIndex = 92;
            this.labelParamValue6.Text = "Value";
            this.labelParamValue6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamValue2
            // 
            this.labelParamValue2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParamValue2.Location = new System.Drawing.Point(131, 91);
            this.labelParamValue2.Name = "labelParamValue2";
            this.labelParamValue2.Size = new System.Drawing.Size(67, 16);
            this.labelParamValue2.TabIndex = 72;
            this.labelParamValue2.Text = "Value";
            this.labelParamValue2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamName6
            // 
            this.labelParamName6.Location = new System.Drawing.Point(6, 283);
            this.labelParamName6.Name = "labelParamName6";
            this.labelParamName6.Size = new System.Drawing.Size(117, 13);
            this.labelParamName6.TabIndex = 91;
            this.labelParamName6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trackbarSlider2
            // 
            this.trackbarSlider2.Location = new System.Drawing.Point(263, 94);
            this.trackbarSlider2.Name = "trackbarSlider2";
            this.trackbarSlider2.Size = new System.Drawing.Size(195, 42);
            this.trackbarSlider2.TabIndex = 220;
            this.trackbarSlider2.Text = "Slider1";
            this.trackbarSlider2.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarSlider2.Scroll += new System.EventHandler(this.trackbarSliderScroll);
            // 
            // labelParamMax5
            // 
            this.labelParamMax5.Location = new System.Drawing.Point(464, 243);
            this.labelParamMax5.Name = "labelParamMax5";
            this.labelParamMax5.Size = new System.Drawing.Size(52, 13);
            this.labelParamMax5.TabIndex = 90;
            this.labelParamMax5.Text = "max";
            this.labelParamMax5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMin2
            // 
            this.labelParamMin2.Location = new System.Drawing.Point(203, 91);
            this.labelParamMin2.Name = "labelParamMin2";
            this.labelParamMin2.Size = new System.Drawing.Size(60, 16);
            this.labelParamMin2.TabIndex = 74;
            this.labelParamMin2.Text = "min";
            this.labelParamMin2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMin5
            // 
            this.labelParamMin5.Location = new System.Drawing.Point(203, 235);
            this.labelParamMin5.Name = "labelParamMin5";
            this.labelParamMin5.Size = new System.Drawing.Size(60, 16);
            this.labelParamMin5.TabIndex = 89;
            this.labelParamMin5.Text = "min";
            this.labelParamMin5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMax2
            // 
            this.labelParamMax2.Location = new System.Drawing.Point(464, 99);
            this.labelParamMax2.Name = "labelParamMax2";
            this.labelParamMax2.Size = new System.Drawing.Size(52, 13);
            this.labelParamMax2.TabIndex = 75;
            this.labelParamMax2.Text = "max";
            this.labelParamMax2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // trackbarSlider5
            // 
            this.trackbarSlider5.Location = new System.Drawing.Point(263, 235);
            this.trackbarSlider5.Name = "trackbarSlider5";
            this.trackbarSlider5.Size = new System.Drawing.Size(195, 42);
            this.trackbarSlider5.TabIndex = 250;
            this.trackbarSlider5.Text = "Slider1";
            this.trackbarSlider5.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarSlider5.Scroll += new System.EventHandler(this.trackbarSliderScroll);
            // 
            // labelParamName3
            // 
            this.labelParamName3.Location = new System.Drawing.Point(6, 139);
            this.labelParamName3.Name = "labelParamName3";
            this.labelParamName3.Size = new System.Drawing.Size(117, 13);
            this.labelParamName3.TabIndex = 76;
            this.labelParamName3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelParamValue5
            // 
            this.labelParamValue5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParamValue5.Location = new System.Drawing.Point(131, 235);
            this.labelParamValue5.Name = "labelParamValue5";
            this.labelParamValue5.Size = new System.Drawing.Size(67, 16);
            this.labelParamValue5.TabIndex = 87;
            this.labelParamValue5.Text = "Value";
            this.labelParamValue5.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamValue3
            // 
            this.labelParamValue3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParamValue3.Location = new System.Drawing.Point(131, 139);
            this.labelParamValue3.Name = "labelParamValue3";
            this.labelParamValue3.Size = new System.Drawing.Size(67, 16);
            this.labelParamValue3.TabIndex = 77;
            this.labelParamValue3.Text = "Value";
            this.labelParamValue3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamName5
            // 
            this.labelParamName5.Location = new System.Drawing.Point(6, 235);
            this.labelParamName5.Name = "labelParamName5";
            this.labelParamName5.Size = new System.Drawing.Size(117, 13);
            this.labelParamName5.TabIndex = 86;
            this.labelParamName5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trackbarSlider3
            // 
            this.trackbarSlider3.Location = new System.Drawing.Point(263, 139);
            this.trackbarSlider3.Name = "trackbarSlider3";
            this.trackbarSlider3.Size = new System.Drawing.Size(195, 42);
            this.trackbarSlider3.TabIndex = 230;
            this.trackbarSlider3.Text = "Slider1";
            this.trackbarSlider3.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarSlider3.Scroll += new System.EventHandler(this.trackbarSliderScroll);
            // 
            // labelParamMax4
            // 
            this.labelParamMax4.Location = new System.Drawing.Point(464, 187);
            this.labelParamMax4.Name = "labelParamMax4";
            this.labelParamMax4.Size = new System.Drawing.Size(52, 13);
            this.labelParamMax4.TabIndex = 85;
            this.labelParamMax4.Text = "max";
            this.labelParamMax4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMin3
            // 
            this.labelParamMin3.Location = new System.Drawing.Point(203, 139);
            this.labelParamMin3.Name = "labelParamMin3";
            this.labelParamMin3.Size = new System.Drawing.Size(60, 16);
            this.labelParamMin3.TabIndex = 79;
            this.labelParamMin3.Text = "min";
            this.labelParamMin3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMin4
            // 
            this.labelParamMin4.Location = new System.Drawing.Point(203, 187);
            this.labelParamMin4.Name = "labelParamMin4";
            this.labelParamMin4.Size = new System.Drawing.Size(60, 16);
            this.labelParamMin4.TabIndex = 84;
            this.labelParamMin4.Text = "min";
            this.labelParamMin4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelParamMax3
            // 
            this.labelParamMax3.Location = new System.Drawing.Point(464, 147);
            this.labelParamMax3.Name = "labelParamMax3";
            this.labelParamMax3.Size = new System.Drawing.Size(52, 13);
            this.labelParamMax3.TabIndex = 80;
            this.labelParamMax3.Text = "max";
            this.labelParamMax3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // trackbarSlider4
            // 
            this.trackbarSlider4.Location = new System.Drawing.Point(263, 187);
            this.trackbarSlider4.Name = "trackbarSlider4";
            this.trackbarSlider4.Size = new System.Drawing.Size(195, 42);
            this.trackbarSlider4.TabIndex = 240;
            this.trackbarSlider4.Text = "Slider1";
            this.trackbarSlider4.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackbarSlider4.Scroll += new System.EventHandler(this.trackbarSliderScroll);
            // 
            // labelParamName4
            // 
            this.labelParamName4.Location = new System.Drawing.Point(6, 187);
            this.labelParamName4.Name = "labelParamName4";
            this.labelParamName4.Size = new System.Drawing.Size(117, 13);
            this.labelParamName4.TabIndex = 81;
            this.labelParamName4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelParamValue4
            // 
            this.labelParamValue4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelParamValue4.Location = new System.Drawing.Point(131, 187);
            this.labelParamValue4.Name = "labelParamValue4";
            this.labelParamValue4.Size = new System.Drawing.Size(67, 16);
            this.labelParamValue4.TabIndex = 82;
            this.labelParamValue4.Text = "Value";
            this.labelParamValue4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // EffectsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(692, 486);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(700, 516);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 516);
            this.Name = "EffectsEditor";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "EffectsEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EffectsEditor_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupboxEffects.ResumeLayout(false);
            this.groupboxEffects.PerformLayout();
            this.groupboxFrame.ResumeLayout(false);
            this.groupboxFrame.PerformLayout();
            this.groupboxFramePhase.ResumeLayout(false);
            this.groupboxFrameWaveform.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackbarSlider4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
	}
	#endregion "Windows Form Designer generated code"
    }
}
