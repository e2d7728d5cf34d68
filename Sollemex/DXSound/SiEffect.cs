/*
 * Describes sound effects as a serializable base type that keeps an effect kind, a name and
 * generic float and int value slots. Static helpers work on whole lists: deep copying, joining the
 * names for display, building an array of effect descriptions, and writing each item's settings
 * onto a secondary buffer. The description array and the buffer write walk the list in the same
 * order and use the same position i for each item. For the buffer write, each item's EffectType
 * must match its runtime subclass, because the code casts on that value.
 */
using System;
using System.Collections.Generic;
using Microsoft.DirectX.DirectSound;
using Sollemex.DXSoundBase;

namespace Sollemex.DXSound
{
    [Serializable]
    public class SiEffect
    {
        /// <summary>
        /// None is not handled by SetEffectsOnSecondaryBuffer, so an effect left at this default is
        /// skipped when settings are written.
        /// </summary>
        private SiEffectType effectType = SiEffectType.None;
        private int phase = 0;
        private int waveform = 0;
        /// <summary>
        /// Generic slots with no fixed meaning in this class; they are carried through Clone and
        /// serialization unchanged.
        /// </summary>
        private float fltValue1 = 0.0f;
        private float fltValue2 = 0.0f;
        private float fltValue3 = 0.0f;
        private float fltValue4 = 0.0f;
        private float fltValue5 = 0.0f;
        private float fltValue6 = 0.0f;
        private int intValue1 = 0;
        private int intValue2 = 0;
        private int intValue3 = 0;
        /// <summary>
        /// The constructor does not change this, so a new SiEffect is named "SiEffect" until Name
        /// is set.
        /// </summary>
        private string name = "SiEffect";

        #region Public Properties
        public int Phase1
        {
            get { return phase; }
            set { phase = value; }
        }

        public int Waveform1
        {
            get { return waveform; }
            set { waveform = value; }
        }

        public SiEffectType EffectType
        {
            get { return effectType; }
            set { effectType = value; }
        }

        public float FltValue1
        {
            get { return fltValue1; }
            set { fltValue1 = value; }
        }

        public float FltValue2
        {
            get { return fltValue2; }
            set { fltValue2 = value; }
        }

        public float FltValue3
        {
            get { return fltValue3; }
            set { fltValue3 = value; }
        }

        public float FltValue4
        {
            get { return fltValue4; }
            set { fltValue4 = value; }
        }

        public float FltValue5
        {
            get { return fltValue5; }
            set { fltValue5 = value; }
        }

        public float FltValue6
        {
            get { return fltValue6; }
            set { fltValue6 = value; }
        }

        public int IntValue1
        {
            get { return intValue1; }
            set { intValue1 = value; }
        }

        public int IntValue2
        {
            get { return intValue2; }
            set { intValue2 = value; }
        }

        public int IntValue3
        {
            get { return intValue3; }
            set { intValue3 = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region Constructors
        public SiEffect()
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Virtual so a subclass can add its own copying; MemberwiseClone already keeps the runtime
        /// subclass type of the copy.
        /// </summary>
        public virtual object Clone()
        {
            SiEffect cloned = (SiEffect)MemberwiseClone();
            return cloned;
        }

        /// <summary>
        /// Returns a new list holding a Clone of each item in the same order, so editing the copy
        /// never changes the source items; a null item throws when Clone is called on it.
        /// </summary>
        public static List<SiEffect> CloneSIEffectsList(List<SiEffect> aList)
        {
            SiEffect effect;
            List<SiEffect> effectList = new List<SiEffect>();

            // A null source gives an empty list instead of null.
            if (aList == null)
                return effectList;

            foreach (SiEffect item in aList)
            {
                effect = (SiEffect)item.Clone();
                effectList.Add(effect);
            }
            return effectList;
        }


        /// <summary>
        /// Joins the names in list order, for example "Echo" and "Gargle" become "Echo, Gargle"; an
        /// empty list gives "" and a null list throws.
        /// </summary>
        public static string GetEffectsNames(List<SiEffect> siEffects)
        {
            string retStr = "";
            foreach (SiEffect item in siEffects)
            {
                retStr += item.name + ", ";
            }
            // Removes the trailing ", " left after the last name; skipped when nothing was added
            // so Substring never gets a negative length.
            if (retStr != "")
                retStr = retStr.Substring(0, retStr.Length - 2);

            return retStr;

        }

        /// <summary>
        /// Builds one EffectDescription per list item, in list order, with only the effect class
        /// GUID filled in.
        /// </summary>
        public static EffectDescription[] GetEffectDescription(List<SiEffect> siEffects)
        {
            int siEffectsCount = siEffects.Count;
            EffectDescription[] effects = new EffectDescription[siEffectsCount];
            int i = 0;
            int effectType = 0;

            foreach (SiEffect item in siEffects)
            {
                effectType = (int)(item.EffectType);
                // EffectDescription is a struct, so indexing the array assigns the GUID in place;
                // the enum's integer value selects the dSoundHelper entry and must be a valid
                // index.
                effects[i].GuidEffectClass = SoundDXManager.dSoundHelper[effectType];
                i++;
            }
            return effects;
        }

        /// <summary>
        /// Writes each item's settings onto dxSndBuff, passing the item's list position, which is
        /// the same index GetEffectDescription used for that item.
        /// </summary>
        public static void SetEffectsOnSecondaryBuffer(SecondaryBuffer dxSndBuff, List<SiEffect> siEffects)
        {
            int i = 0;
            int effectType = 0;
            SiChorus siChorus;
            SiCompressor siCompressor;
            SiDistortion siDistortion;
            SiEcho siEcho;
            SiFlanger siFlanger;
            SiGargle siGargle;
            SiWavesReverb siWavesReverb;
            SiParamEq siParamEq;

            foreach (SiEffect item in siEffects)
            {
                effectType = (int)(item.EffectType);
                // Types with no case here, such as None, are passed over without error.
                switch (effectType)
                {
                    case (int)SiEffectType.Chorus:
                        // siEffects[i] is the current item; the cast throws InvalidCastException
                        // if EffectType is Chorus but the object is not an SiChorus, and the same
                        // holds for every case below.
                        siChorus = (SiChorus)siEffects[i];
                        siChorus.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.Compressor:
                        siCompressor = (SiCompressor)siEffects[i];
                        siCompressor.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.Distortion:
                        siDistortion = (SiDistortion)siEffects[i];
                        siDistortion.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.Echo:
                        siEcho = (SiEcho)siEffects[i];
                        siEcho.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.Flanger:
                        siFlanger = (SiFlanger)siEffects[i];
                        siFlanger.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.Gargle:
                        siGargle = (SiGargle)siEffects[i];
                        siGargle.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.WavesReverb:
                        siWavesReverb = (SiWavesReverb)siEffects[i];
                        siWavesReverb.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                    case (int)SiEffectType.ParamEq:
                        siParamEq = (SiParamEq)siEffects[i];
                        siParamEq.WriteSIEffectsToSecondaryBuffer(dxSndBuff, i);
                        break;
                } // switch (effectType)
                // Increments for every item, including skipped ones, so i always equals the item's
                // position in the list.
                i++;
            }
        }
        #endregion

        /// <summary>
        /// Returns the name field so list displays show it.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}
