/*
 * Fills in missing natural durations for the items of a sound list, then signals completion. The
 * caller sets SoundListObj and, optionally, ThreadCompletedCallbackHandler before calling Start,
 * which runs the whole pass on the calling thread and then invokes the callback.
 */
namespace Sollemex.DXSound
{
    using Sollemex.DXSoundBase;
    using Sollemex.UtilsBase;
    using System;
    using System.Threading;

    public class InitNaturalDurationsThread
    {
        SoundList soundListObj;
        SSUtils.DelegateNoParameters threadCompletedCallbackHandler;

        public InitNaturalDurationsThread()
        {
            ThreadCompletedCallbackHandler = null;
        }

        public SoundList SoundListObj
        {
            set
            {
                soundListObj = value;
            }
            get
            {
                return soundListObj;
            }
        }

        public SSUtils.DelegateNoParameters ThreadCompletedCallbackHandler
        {
            set
            {
                threadCompletedCallbackHandler = value;
            }
            get
            {
                return threadCompletedCallbackHandler;
            }
        }

        public void Start()
        {
            // The callback still runs if the pass stopped early, because
            // SoundListInitNaturalDurations catches every exception itself.
            SoundListInitNaturalDurations();
            if (threadCompletedCallbackHandler != null)
            {
                threadCompletedCallbackHandler();
            }
        }

        private void SoundListInitNaturalDurations()
        {
            SoundItem soundObj;
            int totalItems = SoundListObj.soundItems.Count;
            try
            {
                // Walks from the last item to the first, reading only items that have a zero
                // duration and a non-empty file name; any exception ends the pass silently and
                // leaves the lower-index items unmeasured.
                for (int i = totalItems - 1; i > -1; i--)
                {
                    soundObj = SoundListObj.soundItems[i];
                    if (soundObj.NaturalDuration == SoundDXManager.ZeroTimeSpan & soundObj.SoundFile != "")
                    {
                        SoundDXManager.InitNatDurationAndTagsByWinApi(soundObj, true);
                    }
                }
            }
            catch (Exception)
            {

            }
        }
    }
}
