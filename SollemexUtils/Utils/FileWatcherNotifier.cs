/*
 * Polls one file's last write time and calls a callback when it changes. The constructor creates
 * the file if needed and records its current write time, so only later changes fire. StartWatching
 * loops on the calling thread, blocking it, until ContinueWatch is set to false.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Threading;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    public class FileWatcherNotifier
    {        
        #region Callback

        public delegate void FileWatchCallbackHandler();

        private FileWatchCallbackHandler fileWatcherHandler = null;
        public FileWatchCallbackHandler FileWatcherHandler
        {
            get { return fileWatcherHandler; }
            set { this.fileWatcherHandler = value; }
        }

        #endregion

        private string fileNameToWatch = "";

        /// <summary>
        /// Ticks of the last write time already reported. It is compared for inequality, so a time
        /// that moves backwards also fires.
        /// </summary>
        private long lastRead = DateTime.MinValue.Ticks;
        private long lastWriteTime;
        /// <summary>
        /// Milliseconds slept between checks; this is also the longest delay before a stop request
        /// is noticed.
        /// </summary>
        private int sleepInterval = 1000; // default 1 seconds
        private bool continueWatch = true;

        public bool ContinueWatch
        {
            get { return continueWatch; }
            set { this.continueWatch = value; }
        }

        public int SleepInterval
        {
            get { return sleepInterval; }
            set { this.sleepInterval = value; }
        }

        public FileWatcherNotifier(string fileNameToWatchIn)
        {
            fileNameToWatch = fileNameToWatchIn;
            SSUtils.FileExistsOrCreate(fileNameToWatch);
            lastRead = System.IO.File.GetLastWriteTime(fileNameToWatch).Ticks;
        }

        public void StartWatching()
        {
            while (continueWatch)
            {
                // read filename
                lastWriteTime = System.IO.File.GetLastWriteTime(fileNameToWatch).Ticks;
                // Several writes within one interval produce a single call.
                if (lastWriteTime != lastRead) // if time has changed, then call fileWatch delegate
                {
                    // Without a handler the new time is still recorded, so changes made in that
                    // period are never reported later.
                    if (FileWatcherHandler != null)
                    { FileWatcherHandler(); }

                    lastRead = lastWriteTime;
                }

                System.Threading.Thread.Sleep(this.SleepInterval);
            }
        }

    }
}
