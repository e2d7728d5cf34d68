/*
 * Holds one audio effect's settings: an effect type, a display name, an id and nine float slots,
 * where slot 0 holds the latency and slots 1 to 8 hold effect settings. Callers can read and write
 * slots 1 to 8 by index. Static helpers search lists of effects and create typed subclasses. The
 * constructor that takes a type stores it, then fills in the name and per-type defaults.
 * NewEffectGet builds the subclass for a type and calls its Reset. Clone returns a shallow copy.
 */
using Sollemex.Utils;
using System;
using System.Collections.Generic;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// Base class for effects.
    /// </summary>
    [Serializable]
    public class FxEffect: ICloneable, IIdentify
    {

        #region Constructors

        /// <summary>
        /// Leaves fxType at 0, name at null and the parameters at their field defaults, because
        /// neither NameSet nor Initialize runs here.
        /// </summary>
        public FxEffect()
		{
		}

        public FxEffect(int fxTypeId)
        {
            fxType = fxTypeId;
            // Initialize must run after fxType is assigned, because both the name lookup and the
            // switch on defaults read it.
            this.Initialize();
        }

        #endregion

        public void NameSet()
        {
            // An existing non-empty name is kept, so a custom name survives. Otherwise the name
            // comes from FxUtils.FxNames, which means fxType must be a valid index into that
            // table.
            if (string.IsNullOrEmpty(Name))
            {
                Name = FxUtils.FxNames[fxType];
            }
        }

        /// <summary>
        /// Get the parameter value for the indicated parameter.
        /// </summary>
        /// <param name="parmIndex"></param>
        /// <returns></returns>
        public float ParmValueGet(int parmIndex)
        {
            // Index 0 to 7 maps to parmFlt1 to parmFlt8, shifted by one, so ParmValueGet(2)
            // returns parmFlt3. The latency slot parmFlt0 can't be reached this way. Any other
            // index returns 0.0f.
            float value = 0.0f;
            switch (parmIndex)
            {
                case 0:
                    value = parmFlt1;
                    break;
                case 1:
                    value = parmFlt2;
                    break;
                case 2:
                    value = parmFlt3;
                    break;
                case 3:
                    value = parmFlt4;
                    break;
                case 4:
                    value = parmFlt5;
                    break;
                case 5:
                    value = parmFlt6;
                    break;
                case 6:
                    value = parmFlt7;
                    break;
                case 7:
                    value = parmFlt8;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Set the parameter value for the indicated parameter.
        /// </summary>
        /// <param name="parmIndex"></param>
        /// <param name="aValue"></param>
        public void ParmValueSet(int parmIndex, float aValue)
        {
            // Uses the same shifted mapping as ParmValueGet, so ParmValueSet(0, x) writes
            // parmFlt1. An index outside 0 to 7 changes nothing and raises no error.
            switch (parmIndex)
            {
                case 0:
                    parmFlt1 = aValue;
                    break;
                case 1:
                    parmFlt2 = aValue;
                    break;
                case 2:
                    parmFlt3 = aValue;
                    break;
                case 3:
                    parmFlt4 = aValue;
                    break;
                case 4:
                    parmFlt5 = aValue;
                    break;
                case 5:
                    parmFlt6 = aValue;
                    break;
                case 6:
                    parmFlt7 = aValue;
                    break;
                case 7:
                    parmFlt8 = aValue;
                    break;
            }
        }

        /// <summary>
        /// Initialize input effect to a new, default setting.
        /// The effect type must already be set for the effect.
        /// Parameters will be set to some default that will allow for
        /// a reasonable setting.
        /// </summary>
        private void Initialize()
        {
            // The name is set first. Reverb, Fuzz, ADSR and any type not listed keep the 1.0f
            // field defaults for every slot.
            this.NameSet();
            switch (fxType)
            {
                case (int)AudioProcFxEnum.Reverb:
                    break;
                case (int)AudioProcFxEnum.Distortion:
                    parmFlt1 = 11f;
                    break;
                case (int)AudioProcFxEnum.VolumeWave:
                    parmFlt1 = 1f;
                    // The wave length default comes from VolumeWaveSampleProvider, so changing
                    // that constant changes new VolumeWave effects built here.
                    parmFlt2 = VolumeWaveSampleProvider.DefaultWaveLength;
                    parmFlt3 = 1;
                    parmFlt4 = 0f;
                    break;
                case (int)AudioProcFxEnum.Fuzz:
                    break;
                case (int)AudioProcFxEnum.ADSR:
                    break;
                case (int)AudioProcFxEnum.PitchShift:
                    parmFlt1 = 1.5f;
                    break;
                case (int)AudioProcFxEnum.Echo:
                    parmFlt1 = 0.5f;
                    parmFlt2 = 6f;
                    parmFlt3 = 1f;
                    parmFlt4 = 1f;
                    break;
                case (int)AudioProcFxEnum.EQ3:
                    // EQ3 overwrites all eight slots with 0, replacing the 1.0f field defaults.
                    parmFlt1 = 0f;
                    parmFlt2 = 0f;
                    parmFlt3 = 0f;
                    parmFlt4 = 0f;
                    parmFlt5 = 0f;
                    parmFlt6 = 0f;
                    parmFlt7 = 0f;
                    parmFlt8 = 0f;
                    break;
            }
        }


        #region Properties
        public int FxType
        {
            get { return fxType; }
            set { fxType = value; }
        }

        /// <summary>
        /// Shares its backing field with Latency, so writing either one changes both.
        /// </summary>
        public float ParmFlt0
        {
            get { return parmFlt0; }
            set { parmFlt0 = value; }
        }

        public float ParmFlt1
        {
            get { return parmFlt1; }
            set { parmFlt1 = value; }
        }

        public float ParmFlt2
        {
            get { return parmFlt2; }
            set { parmFlt2 = value; }
        }

        public float ParmFlt3
        {
            get { return parmFlt3; }
            set { parmFlt3 = value; }
        }

        public float ParmFlt4
        {
            get { return parmFlt4; }
            set { parmFlt4 = value; }
        }

        public float ParmFlt5
        {
            get { return parmFlt5; }
            set { parmFlt5 = value; }
        }

        public float ParmFlt6
        {
            get { return parmFlt6; }
            set { parmFlt6 = value; }
        }

        public float ParmFlt7
        {
            get { return parmFlt7; }
            set { parmFlt7 = value; }
        }

        public float ParmFlt8
        {
            get { return parmFlt8; }
            set { parmFlt8 = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int Id2
        {
            get { return id2; }
            set { id2 = value; }
        }
        /// <summary>
        /// Reads the name field directly but writes through the Name property, so Text and Name
        /// always hold the same value.
        /// </summary>
        public string Text
        {
            get { return name; }
            set { Name = value; }
        }

        public string TypeName
        {
            // Always derived from the current fxType, so it can differ from Name once Name has
            // been customized.
            get { return FxUtils.FxNames[this.fxType]; }
        }

        /// <summary>
        /// Latency is stored in slot 0, which the index-based get and set methods leave out.
        /// </summary>
        public float Latency
        {
            get { return parmFlt0; }
            set { parmFlt0 = value; }
        }

        #endregion 

        public object Clone()
        {
            // All fields are ints, floats or a string, so this shallow copy is enough for the
            // clone's settings to change independently of the source.
            return this.MemberwiseClone();
        }

        public override string ToString()
        {
            return name;
        }

        public virtual string DescriptionGet()
        {
            return name;
        }

        public virtual string[] PropertyNamesGet()
        {
            // The base class reports the shared base property names. Subclasses return their own
            // name and range tables.
            return FxUtils.FxBasePropNames;
        }

        public virtual Sollemex.Utils.RangeFloat[] PropertyRangesGet()
        {
            // The base class reports a single 0 to 1 range, whatever the effect type is.
            return new RangeFloat[] { FxUtils.Range0to1 };
        }

        public virtual int PropertiesCount()
        {
            return FxUtils.FxBasePropNames.Length;
        }

        public virtual void Reset()
        {
            // Only the type goes back to 0. The name, id and parameters keep their values, unlike
            // the subclass overrides, which restore their defaults.
            this.FxType = 0;
        }


        #region Static Methods
        public static string[] EffectNamesGet(List<FxEffect> dspFxEffects)
        {
            // A null list gives an empty array. An effect with a null Name gives a null entry at
            // its position.
            if (dspFxEffects == null)
            {
                return new string[0];
            }
            string[] effects = new string[dspFxEffects.Count];
            for (int i = 0; i < dspFxEffects.Count; i++)
            {
                effects[i] = dspFxEffects[i].Name;
            }
            return effects;
        }

        public static FxEffect EffectFind(int fxId, List<FxEffect> dspFxEffects)
        {
            FxEffect fx = null;
            // Returns null when no effect carries the given id.
            int index = EffectFindIndex(fxId, dspFxEffects);
            if (index != -1)
            {
                fx = dspFxEffects[index];
            }
            return fx;
        }

        public static int EffectTypeFind(int fxType, List<FxEffect> dspFxEffects)
        {
            int index = -1;
            // Returns the index of the first effect of that type, or -1 if none has it. Unlike
            // EffectNamesGet, this method requires a non-null list.
            for (int i = 0; i < dspFxEffects.Count; i++)
            {
                if (dspFxEffects[i].FxType == fxType)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        public static int EffectFindIndex(int fxId, List<FxEffect> dspFxEffects)
        {
            int index = -1;
            for (int i = 0; i < dspFxEffects.Count; i++)
            {
                // Matches on Id2. If ids are duplicated, the first match wins.
                if (dspFxEffects[i].Id2 == fxId)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        public static FxEffect NewEffectGet(int fxTypeIndex)
        {
            FxEffect fxEffect = null;
            // Each subclass constructor already calls Reset and NameSet. The Reset call here
            // applies the defaults again before the effect is returned. An unknown type index
            // returns null.
            switch (fxTypeIndex)
            {
                case (int)AudioProcFxEnum.Reverb:
                    FxEffectReverb efReverb = new FxEffectReverb();
                    efReverb.Reset();
                    fxEffect = efReverb;
                    break;
                case (int)AudioProcFxEnum.Distortion:
                    FxEffectDistortion efDistortion = new FxEffectDistortion();
                    efDistortion.Reset();
                    fxEffect = efDistortion;
                    break;
                case (int)AudioProcFxEnum.VolumeWave:
                    FxEffectVolumeWave efVWave = new FxEffectVolumeWave();
                    efVWave.Reset();
                    fxEffect = efVWave;
                    break;
                case (int)AudioProcFxEnum.Fuzz:
                    FxEffectFuzz efFuzz = new FxEffectFuzz();
                    efFuzz.Reset();
                    fxEffect = efFuzz;
                    break;
                case (int)AudioProcFxEnum.ADSR:
                    FxEffectADSR effADSR = new FxEffectADSR();
                    effADSR.Reset();
                    fxEffect = effADSR;
                    break;
                case (int)AudioProcFxEnum.PitchShift:
                    FxEffectPitchShift effShifter = new FxEffectPitchShift();
                    effShifter.Reset();
                    fxEffect = effShifter;
                    break;
                case (int)AudioProcFxEnum.Echo:
                    FxEffectEcho efEcho = new FxEffectEcho();
                    efEcho.Reset();
                    fxEffect = efEcho;
                    break;
                case (int)AudioProcFxEnum.EQ3:
                    FxEffectEQ efEq3 = new FxEffectEQ();
                    efEq3.Reset();
                    fxEffect = efEq3;
                    break;
            }
            return fxEffect;
        }

        #endregion


        /// <summary>
        /// Starting value for slot 0 (Latency) in every effect that is built, and the value the
        /// subclass Reset overrides restore.
        /// </summary>
        public const float LatencyDefault = 300f;

        private int fxType;
        private string name;
        private int id2;

        /// <summary>
        /// Slot 0 starts at LatencyDefault and slots 1 to 8 start at 1.0f. They keep these values
        /// until Initialize, a subclass Reset or a setter changes them.
        /// </summary>
        private float parmFlt0 = LatencyDefault;
        private float parmFlt1 = 1.0f;
        private float parmFlt2 = 1.0f;
        private float parmFlt3 = 1.0f;
        private float parmFlt4 = 1.0f;
        private float parmFlt5 = 1.0f;
        private float parmFlt6 = 1.0f;
        private float parmFlt7 = 1.0f;
        private float parmFlt8 = 1.0f;

    }
}
