using System;
using System.Collections.Generic;
using System.Text;
using Sollemex.UILib;
using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.FxEffectsNA
{
    /// <summary>
    /// An effect chain is a list of effects that can be applied as a group
    /// to any device or stream to which it is assigned.
    /// </summary>
    [Serializable]
    public class DspChain : ITextString, IIdentify
    {
        public const string DspChainNameDflt = "DSP Chain";

        #region Props
        private int id2;

        /// <summary>
        /// Required part of ITextString interface
        /// </summary>
        public string Text
        {
            get { return name; }
            set { this.name = value; }
        }

        /// <summary>
        /// Returns true if there are no effects in this chain.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                if (this.EffectCount == 0)
                {
                    return true;
                }
                return false;
            }
        }

        public int EffectCount
        {
            get { return DspChainList.Count; }
        }

        /// <summary>
        /// Unique ID of this object
        /// </summary>
        public int Id2
        {
            get { return id2; }
            set { id2 = value; }
        }

        /// <summary>
        /// Name of this chain
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion Prop

        private string name = DspChain.DspChainNameDflt;

        /// <summary>
        /// List of ID2s of the DSP Effects to be used in a chain
        /// </summary>
        public List<int> DspChainList = new List<int>();

        public DspChain()
        {
            this.id2 = SSUtils.Id2RandomGet();
        }

        public Object Clone()
        {
            DspChain cp = (DspChain)this.MemberwiseClone();

            List<int> newList = new List<int>();

            // We have to clone each element in the list
            foreach (int i in DspChainList)
            {
                newList.Add(i);
            }
            cp.DspChainList = newList;

            return cp;
        }

        public override string ToString()
        {
            return this.name;
        }

        /// <summary>
        /// Return the description of the chain
        /// </summary>
        public string GetDescription(List<FxEffect> fxEffectList)
        {
            StringBuilder desc = new StringBuilder();

            desc.AppendLine("Chain Name: " + this.Name);
            desc.AppendLine("Id: " + this.Id2.ToString());
            desc.AppendLine("");

            desc.AppendLine("Has DSP Effects:");

            string aStr = "";

            if (this.DspChainList != null)
            {
                if (IsEmpty)
                {
                    desc.AppendLine("Empty.");
                }
                else
                {


                    FxEffect anEffect;
                    string anPrefix = "";
                    int entryNum = 1;

                    // Now list all of the effect in the chain
                    foreach (int anId2 in this.DspChainList)
                    {
                        anPrefix = entryNum.ToString() + ". ";

                        anEffect = FxEffect.EffectFind(anId2, fxEffectList);

                        if (anEffect != null)
                        {
                            aStr = anPrefix + anEffect.Name;
                            desc.AppendLine(aStr);
                        }
                        else
                        {
                            desc.AppendLine(anPrefix + "Not found. Id=" + anId2.ToString());
                        }
                        entryNum++;
                    }
                }
            }
            else
            {
                desc.AppendLine("None.");
            }
            return desc.ToString();
        }

        /// <summary>
        /// Auto generate a name for the chain based on it's effects in the chain.
        /// </summary>
        /// <param name="aDspChain"></param>
        /// <param name="effectList"></param>
        public static void AutoNameChain(DspChain aDspChain, List<FxEffect> effectList)
        {
            FxEffect anEffect;
            string aStr = "";

            List<int> chainList = aDspChain.DspChainList;

            for (int i=0; i<chainList.Count; i++)
            {
                anEffect = FxEffect.EffectFind(chainList[i], effectList);

                if (anEffect != null)
                {
                    aStr += FxUtils.FxNames[anEffect.FxType];
                }
                else
                {
                    aStr += "Not_Found";
                }

                if (i != chainList.Count - 1)
                {
                    aStr += " +";
                }
            }

            if (string.IsNullOrEmpty(aStr))
            {
                aStr = "Empty";
            }

            aDspChain.Name = aStr;
        }

        /// <summary>
        /// Find the DSP chain based on it's Id
        /// </summary>
        /// <param name="id2Find"></param>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static DspChain DspChainFind(int id2Find, List<DspChain> aList)
        {
            DspChain anChain = null;

            int anIndex = DspChainFindIndex(id2Find, aList);

            if (anIndex != -1)
            {
                anChain = aList[anIndex];
            }

            return anChain;
        }

        public static int DspChainFindIndex(int id2Find, List<DspChain> aList)
        {
            int rtrnIndex = -1;

            int currIndex = 0;
            foreach (DspChain anChain in aList)
            {
                if (anChain.Id2 == id2Find)
                {
                    rtrnIndex = currIndex;
                }
                currIndex++;
            }

            return rtrnIndex;
        }
    }
}
