/*
 * Edits a working copy of a DSP chain: the constructor clones the incoming chain, or makes a new
 * one, so the caller's chain object is not changed and the edits come back through ResultDspChain.
 * Each handler changes the copy's name or its list of effect IDs, then rebuilds the read-only
 * summary from GetDescription. Changing effects replaces the ID list with the effects picked in a
 * multi-select list. Reordering turns the IDs into effect objects, lets the user reorder them, and
 * writes the IDs back in the new order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Sollemex.FxEffectsNA.Properties;
using Sollemex.UtilsBase;
using Sollemex.UILib;

namespace Sollemex.FxEffectsNA
{
    public partial class DspChainEditor : OKCancelDialog
    {
        #region Props
        public DspChain ResultDspChain
        {
            get { return this.aDspChain; }
        }

        #endregion Props

        #region Fields
        private DspChain aDspChain;
        private List<FxEffect> fxEffectList;
        ArrayList fxEffectInChain = new ArrayList();
        #endregion Fields


        public DspChainEditor(DspChain aDspChainIn, List<FxEffect> fxEffectListIn)
        {
            InitializeComponent();

            // A null chain starts a new one with the default name and a new random ID.
            if (aDspChainIn == null)
            {
                this.aDspChain = new DspChain();
            }
            else
            {
                this.aDspChain = (DspChain)aDspChainIn.Clone();
            }
            this.fxEffectList = fxEffectListIn;

            this.tbName.Text = this.aDspChain.Name;
            this.tbSummary.Text = this.aDspChain.GetDescription(this.fxEffectList);
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            aDspChain.Name = this.tbName.Text;
            this.tbSummary.Text = this.aDspChain.GetDescription(this.fxEffectList);
        }

        private void btEffectsSet_Click(object sender, EventArgs e)
        {
            string[] fxNames = SSUtils.GetStringArrayFromGenericList<FxEffect>(this.fxEffectList);

            int[] indexes = UIUtils.EZListBoxDialogMultiSelect("Select DSP Effects for Chain", fxNames);

            // A null result leaves the chain's effect list as it was.
            if (indexes == null)
            {
                return;
            }

            FxEffect anEffect;
            List<int> dspChainList = new List<int>();

            for (int i = 0; i < indexes.Length; i++)
            {
                int anIndex = indexes[i];
                // Each returned index is used as a position in fxEffectList, and the chain keeps
                // the order in which the indexes come back.
                anEffect = fxEffectList[anIndex];

                dspChainList.Add(anEffect.Id2);
            }

            this.aDspChain.DspChainList = dspChainList;

            this.tbSummary.Text = this.aDspChain.GetDescription(this.fxEffectList);
        }

        private void btEffectsReorder_Click(object sender, EventArgs e)
        {
            // IDs with no matching effect are left out here, so accepting a reorder drops them.
            // For example, a chain [5, 9, 7] where 9 is not found comes back with two entries.
            EffectListCreate();

            // Ignore the height parm to keep the dialog same as it was created
            ArrayList resultList = UIUtils.EZListReorderDialog("Reorder Effects", fxEffectInChain, 0, 200);

            if (resultList != null)
            {
                List<int> dspChainList = new List<int>();

                foreach (FxEffect anEffect in resultList)
                {
                    dspChainList.Add(anEffect.Id2);
                }
                this.aDspChain.DspChainList = dspChainList;

                this.tbSummary.Text = this.aDspChain.GetDescription(this.fxEffectList);
            }
        }

        private void EffectListCreate()
        {
            fxEffectInChain.Clear();

            FxEffect anEffect;

            // First build a list of effects that are in the chain
            foreach (int anId in aDspChain.DspChainList)
            {
                anEffect = FxEffect.EffectFind(anId, fxEffectList);

                if (anEffect != null)
                {
                    this.fxEffectInChain.Add(anEffect);
                }
            }
        }

        private void btAutoName_Click(object sender, EventArgs e)
        {
            DspChain.AutoNameChain(this.aDspChain, this.fxEffectList);

            // Setting the box fires tbName_TextChanged, which writes the same name back and
            // refreshes the summary before the next line refreshes it again.
            this.tbName.Text = this.aDspChain.Name;

            this.tbSummary.Text = this.aDspChain.GetDescription(this.fxEffectList);
        }

    }
}
