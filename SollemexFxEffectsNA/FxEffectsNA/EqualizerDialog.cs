/*
 * An eight-band equalizer window in which each vertical track bar position from 0 to 200 maps
 * linearly onto a band gain from -30 to 30, shown to one decimal and written straight into
 * FxUtils.EQEffDflt. Band changes don't notify the owner at once: ScrollExec only marks a change
 * pending, and the timer tick calls ControlScrollCallbackHandler once the changes stop, so a whole
 * drag yields one callback. The constructor builds the control arrays, loads the stored bands and
 * starts the timer before clearing initInProg, so that first load queues no notification. Loading,
 * saving and closing are handed to delegates the owner assigns.
 */
using System;
using System.Windows.Forms;
using Sollemex.UILib;
using Sollemex.Utils;
using Sollemex.UtilsBase;

namespace Sollemex.FxEffectsNA
{   
        public partial class EqualizerDialog : OKCancelDialog
        {
        public delegate void CloseRequestCallbackHandler(int dialogId);
        private const int NOT_FOUND = -1;
        public delegate void theControlScrollCallbackHandler(int aControlIndex);
        public delegate void theLoadEQCallbackHandler();
        public delegate string theSaveEQCallbackHandler();

        private theSaveEQCallbackHandler saveEQCallbackHandler;
        private theLoadEQCallbackHandler loadEQCallbackHandler;
        private theControlScrollCallbackHandler controlScrollCallbackHandler;
        CloseRequestCallbackHandler theCloseRequestCallbackHandler;

        /// <summary>
        /// Identifier passed to the close-request callback when the form closes.
        /// </summary>
        private int id = 888888;

       private bool enabled = true;
   
       /// <summary>
       /// Format for the value labels under each bar: 7.5 shows as "7.5" and 0 as "0.0".
       /// </summary>
       string valueFormat = "{0:0.0}"; 
        /// <summary>
        /// Stays true until the constructor has finished, so ScrollExec and the enable toggle send
        /// nothing to the owner while the dialog is being set up.
        /// </summary>
        bool initInProg = true;

        /// <summary>
        /// Index 0 holds band 1, so callers holding a 1-based band index subtract one.
        /// </summary>
        System.Windows.Forms.TrackBar[] tbars = new System.Windows.Forms.TrackBar[8];
        System.Windows.Forms.Label[] valueLbs = new Label[8];
        System.Windows.Forms.Button[] centerButtons = new System.Windows.Forms.Button[8];

        System.Windows.Forms.Label[] bandFreqLbs = new System.Windows.Forms.Label[8];

        /// <summary>
        /// valueRange must equal maxValue minus minValue for the scaling in BandValueSet and
        /// trackBarBand_Scroll to map 0..200 onto exactly -30..30.
        /// </summary>
        float maxValue = 30f;
        float minValue = -30f;
        float valueRange = 60f;

        /// <summary>
        /// Debounce state: scrollCtr counts changes since the last callback, scrollCtrPrev is its
        /// value at the previous tick, and changeCommandId is the id reported when the callback
        /// fires.
        /// </summary>
        bool scrolling = false;
        int scrollCtr = 0;
        int scrollCtrPrev = 0;
        int changeCommandId = 0;
        float resultValue = 0f;

        public static string[] EnabledString = {"Disabled", "Enabled" };
        public EqualizerDialog()
        {
            InitializeComponent();

            Initialize();
            EQLoad();
            timerAppPulse.Start();

            initInProg = false;
        }


        public CloseRequestCallbackHandler TheCloseRequestCallbackHandler
        {
            set { theCloseRequestCallbackHandler = value; }
            get { return theCloseRequestCallbackHandler; }
        }

        public theControlScrollCallbackHandler  ControlScrollCallbackHandler
        {
            set { controlScrollCallbackHandler = value; }
            get { return controlScrollCallbackHandler; }
        }


        public theSaveEQCallbackHandler SaveEQCallbackHandler
        {
            set { saveEQCallbackHandler = value;}
            get { return saveEQCallbackHandler; }
        }

        public theLoadEQCallbackHandler LoadEQCallbackHandler
        {
            set { loadEQCallbackHandler = value; }
            get { return loadEQCallbackHandler; }
        }

        private void Initialize()
        {
         SetButtonVisibility(2, false);   // turn off the help button
         SetButtonVisibility(1, true);   // turn on cancel button
         SetButtonText(1, "Close");
         this.ShowInTaskbar = true;

            tbars[0] = trackBarBand1;
            tbars[1] = trackBarBand2;
            tbars[2] = trackBarBand3;
            tbars[3] = trackBarBand4;
            tbars[4] = trackBarBand5;
            tbars[5] = trackBarBand6;
            tbars[6] = trackBarBand7;
            tbars[7] = trackBarBand8;

            valueLbs[0] = lbValue1;
            valueLbs[1] = lbValue2;
            valueLbs[2] = lbValue3;
            valueLbs[3] = lbValue4;
            valueLbs[4] = lbValue5;
            valueLbs[5] = lbValue6;
            valueLbs[6] = lbValue7;
            valueLbs[7] = lbValue8;

            centerButtons[0] = btCenter1;
            centerButtons[1] = btCenter2;
            centerButtons[2] = btCenter3;
            centerButtons[3] = btCenter4;
            centerButtons[4] = btCenter5;
            centerButtons[5] = btCenter6;
            centerButtons[6] = btCenter7;
            centerButtons[7] = btCenter8;

            bandFreqLbs[0] = lbBand1;
            bandFreqLbs[1] = lbBand2;
            bandFreqLbs[2] = lbBand3;
            bandFreqLbs[3] = lbBand4;
            bandFreqLbs[4] = lbBand5;
            bandFreqLbs[5] = lbBand6;
            bandFreqLbs[6] = lbBand7;
            bandFreqLbs[7] = lbBand8;




            BandFreqLabelsSet();
        }

        /// <summary>
        /// Overwrites the designer's label texts with FxUtils.EQPropNames, which therefore needs at
        /// least eight entries.
        /// </summary>
        public void BandFreqLabelsSet()
        {
            for(var i = 0; i < bandFreqLbs.Length; i++)
            {
                this.bandFreqLbs[i].Text = FxUtils.EQPropNames[i];
            }
        }

        public override void OkCanelDlgButtonOKAction()
        {
            this.Close();
        }

        private float BandValueGet(int bandIndex)
            {
              return  FxUtils.EQEffDflt.BandGet(bandIndex);
            }

        

        /// <summary>
        /// Takes a 1-based band index and a gain that must lie within -30..30, because
        /// TrackBar.Value rejects positions outside 0..200. For example, 7.5 becomes (7.5 + 30) /
        /// 60 = 0.625, and 0.625 * 200 gives position 125. The cast truncates, so gains between
        /// steps of 0.3 land on the position below.
        /// </summary>
        private void BandValueSet(int bandIndex, float newValue)
        {
            System.Windows.Forms.Label valueLb = this.valueLbs[bandIndex-1];
            System.Windows.Forms.TrackBar cTBar = this.tbars[bandIndex-1];

            float dFV = newValue + maxValue;
            float scaledVal = dFV / valueRange;

            dFV = (200*scaledVal);
            cTBar.Value = (int) (dFV);
            valueLb.Text = string.Format(valueFormat, newValue);
                    
            // The value is stored as well as shown, so loading also writes each band back to
            // EQEffDflt.
            FxUtils.EQEffDflt.BandSet(bandIndex,newValue);
            ScrollExec(bandIndex);
       }

       /// <summary>
       /// Only records the change. The next timer ticks decide when the owner hears of it, and the
       /// last id recorded wins.
       /// </summary>
       private void ScrollExec(int aControlScrolled)
       {
           if (!initInProg)
           {
               scrolling = true;
               scrollCtr++;
               changeCommandId = aControlScrolled;
           }
       }
        /// <summary>
        /// Each band goes to gain 0, which is track position 100. The final call replaces the
        /// band-8 id left by the loop, so the owner is told that all controls changed.
        /// </summary>
        private void CenterAll()
        {
           for(int bandIndex = 1;bandIndex<=8;bandIndex++)
            {
                this.BandValueSet(bandIndex, 0);
            }
            ScrollExec(FxEffectEQ.AllControlsId);
        }

 

        /// <summary>
        /// Converts back to a gain with the same scale as BandValueSet: position 125 gives 125 /
        /// 200 * 60 - 30 = 7.5.
        /// </summary>
        private void trackBarBand_Scroll(object sender, EventArgs e)
        {
            System.Windows.Forms.TrackBar tbar = (System.Windows.Forms.TrackBar)sender;
            // The designer tags the bars "1" to "8", matching their band numbers.
            string tag = (string) tbar.Tag;

            int bandIndex = NOT_FOUND;
            int.TryParse(tag, out bandIndex );
           if(bandIndex == NOT_FOUND)
            {
                return;
            }

            float cTBarPos = ((float)tbar.Value/200);
            float tbPosRange = (valueRange * cTBarPos);
            float newValue = (minValue + tbPosRange);

            this.valueLbs[bandIndex - 1].Text = string.Format(valueFormat, newValue);

            FxUtils.EQEffDflt.BandSet(bandIndex, newValue);
            ScrollExec(bandIndex);
        }

 

        private void btCenter_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Button b = (System.Windows.Forms.Button) sender;
            string tag = (string) b.Tag;

            int bandIndex = NOT_FOUND;
            int.TryParse(tag, out bandIndex);
            if (bandIndex == NOT_FOUND)
            {
                return;
            }
             // Gain 0 puts the bar at its midpoint, position 100.
             BandValueSet(bandIndex, 0);
             ScrollExec(bandIndex);
        }

        /// <summary>
        /// Fires the callback only after one full tick with no new change. A change sets scrollCtr
        /// to 1; the first tick sees 1 against 0, records it and returns; the next quiet tick
        /// resets both counters and reports changeCommandId.
        /// </summary>
        private void timerAppPulse_Tick(object sender, EventArgs e)
        {
            if(scrolling)
            {
                if(scrollCtr != scrollCtrPrev)
                {
                    scrollCtrPrev = scrollCtr;
                    return;
                }

                scrolling = false;  // control finished
                scrollCtr = 0;
                scrollCtrPrev = scrollCtr;
                if(controlScrollCallbackHandler != null)
                {
                    this.ControlScrollCallbackHandler(changeCommandId);
                }
            }
        }

        private void toolStripBtEnable_Click(object sender, EventArgs e)
        {
            // Unlike a band change, the toggle notifies the owner at once, with
            // FxEffectEQ.EnabledId, instead of going through the timer.
            enabled = !enabled;
            int ndx = SSUtils.BoolToInt(enabled);
            FxUtils.EQEffDflt.Enabled = enabled;
            if(!initInProg) ControlScrollCallbackHandler?.Invoke(FxEffectEQ.EnabledId);

            // The text and tooltip are picked from EnabledString using the index that
            // SSUtils.BoolToInt returns for the new state.
            toolStripBtEnable.Text = EnabledString[ndx];
            toolStripBtEnable.ToolTipText = EnabledString[ndx];
            EnableImageSet();
        }

        private void EnableImageSet()
        {
            if (enabled)
            {
                toolStripBtEnable.Image = global::Sollemex.FxEffectsNA.Properties.Resources.CheckmarkBlue;
            }
            else
            {
                toolStripBtEnable.Image = global::Sollemex.FxEffectsNA.Properties.Resources.None;
            }
        }

        /// <summary>
        /// Runs for every close, whether it comes from the Close button or from the window itself.
        /// </summary>
        private void EqualizerDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            theCloseRequestCallbackHandler?.Invoke(id);
        }

 
        /// <summary>
        /// Pushes the stored band values through BandValueSet so that bars, labels and store agree.
        /// When called after construction, the final ScrollExec queues a notification for all
        /// controls.
        /// </summary>
        public void EQLoad()
        {
            this.BandValueSet(1, FxUtils.EQEffDflt.Band1);
            this.BandValueSet(1, FxUtils.EQEffDflt.Band1);
            this.BandValueSet(2, FxUtils.EQEffDflt.Band2);
            this.BandValueSet(3, FxUtils.EQEffDflt.Band3);
            this.BandValueSet(4, FxUtils.EQEffDflt.Band4);
            this.BandValueSet(5, FxUtils.EQEffDflt.Band5);
            this.BandValueSet(6, FxUtils.EQEffDflt.Band6);
            this.BandValueSet(7, FxUtils.EQEffDflt.Band7);
            this.BandValueSet(8, FxUtils.EQEffDflt.Band8);
            ScrollExec(FxEffectEQ.AllControlsId);
        }

        private void toolStripBtLoadEQ_Click(object sender, EventArgs e)
        {
            loadEQCallbackHandler?.Invoke();
        }

        /// <summary>
        /// Whatever string the save handler returns is shown as an information status message.
        /// </summary>
        private void toolStripBtSaveEQ_Click(object sender, EventArgs e)
        {
            string fileName = saveEQCallbackHandler?.Invoke();
            this.StatusMessageSet(fileName, Severity.Information);
        }


        private void btCenterAll_Click(object sender, EventArgs e)
        {
            this.CenterAll();
        }
    }
    }
