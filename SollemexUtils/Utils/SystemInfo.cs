using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
    /// Summary description for SystemInfo
    /// </summary>
    public class SystemInfo
    {
        /// <summary>   Handler, called when the the cd drive tray closed callback when inserted. </summary>
        /// <remarks>
        /// Supplied by IPCLBasic when implemented, and since app is winforms, updates
        /// a window handle and dispatchs event on gui thread for event as choice m,ade
        /// by winform apps only.  Because this is an event and any thread access is more complicated, 
        /// dispatching to gui thread follows standard.
        /// </remarks>
        static public theCDDriveTrayClosedCallbackHandler cDDriveTrayClosedCallbackHandler;

        /// <summary>   Number of CD rom drives. </summary>
        public static int CdromDriveCount
        {
            get
            {
                return CdromDrives.Count;
            }
        }

        /// <summary>   The cdrom drive letter of the CDRom drive in use. </summary>
        /// <remarks>
        /// To support apps when cdrom drive isn't the first in the list, when we find
        /// the replacement drive, set this field.  The CD.exe looks for the first CD drive when the name is empty.
        /// </remarks>
        static string cdromDriveLetter = "";

        static string cdromDriveSpecifier = "";

        public static string CdromDriveLetter
        {
            get
            {
                return cdromDriveLetter;
            }
            set
            {
                cdromDriveLetter = value;
            }
        }
        static DriveInfo cdromDriveDiskinfo = null;
        /// <summary>   List of CD Rom drives. </summary>
        static public List<string> CdromDrives = new List<string>();

        public SystemInfo()
        {
        }

        public static string DriveGetVolumeLabel(string driveLetter)
        {
            string volumeLabel = "";
            DriveInfo driveInfo = new DriveInfo(driveLetter);
            if ((driveInfo != null) && (driveInfo.IsReady))
            {
                volumeLabel = driveInfo.VolumeLabel;
            }

            return volumeLabel;
        }

        public static bool IsDriveReady(string driveLetter)
        {
            bool result = false;
            DriveInfo driveInfo = new DriveInfo(driveLetter);
            if (driveInfo != null)
            {
                result = driveInfo.IsReady;
            }

            return result;
        }

        public static string DriveFormatGet(string driveLetter)
        {
            string result = "";
            DriveInfo driveInfo = new DriveInfo(driveLetter);
            if ((driveInfo != null) && (driveInfo.IsReady))
            {
                result = driveInfo.DriveFormat;
            }

            return result;
        }

        /// <summary>   Force the supplied drive to become primary CD drive. </summary>
        public static bool CdromDrivePrimarySetTo(string driveLetter)
        {
            bool result = false;
            DriveInfo driveInfo = new DriveInfo(driveLetter);
            if (driveInfo != null)
            {
                CdromDrivePrimarySet(driveInfo);
                result = true;
            }

            return result;
        }

        public static string CdromDriveSpecifierGet()
        {
            return DriveSpecifierGet(CdromDriveLetter);
        }

        public static string DriveSpecifierGet(string driveLetter)
        {
            //Removes '\' too, so returns X: instead of X:\
            string result = "";
            if (!string.IsNullOrEmpty(driveLetter))
            {
                result = driveLetter.Replace("\\", "");
            }
            return result;
        }

        public static string DriveLetterGet(string driveSpecifier)
        {
            string result = "";
            if (!string.IsNullOrEmpty(driveSpecifier))
            {
                result = driveSpecifier + "\\";
            }
            return result;
        }


        public static string DriveCreateTimeGet(string driveLetter)
        {
            string result = "";
            DriveInfo driveInfo = new DriveInfo(driveLetter);
            if (driveInfo != null)
            {
                result = driveInfo.RootDirectory.CreationTimeUtc.ToString();
            }

            return result;
        }

        public static bool IsCdromDriveReady()
        {
            bool result = false;
            if (cdromDriveDiskinfo != null)
            {
                result = cdromDriveDiskinfo.IsReady;
            }

            return result;
        }

        /// <summary>   Discover CD drives, get the first CD drive name and set cdromDriveLetter field and return the name </summary>
        public static string CdromDriveDiscover()
        {
            CdromDrives.Clear();
            string result = "";
            cdromDriveDiskinfo = null;

            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo driveInfo in drives)
            {
                if (driveInfo.DriveType == DriveType.CDRom)
                {
                    if (result == "")
                    {
                        CdromDrivePrimarySet(driveInfo);
                        result = CdromDriveLetter;
                    }
                    CdromDrives.Add(driveInfo.Name);
                }
            }

            return result;
        }

        private static void CdromDrivePrimarySet(DriveInfo driveInfo)
        {
            CdromDriveLetter = driveInfo.Name;
            cdromDriveSpecifier = CdromDriveLetter.Replace("\\", "");
            cdromDriveDiskinfo = driveInfo;
        }

        /// <summary>
        /// Reads the track lengths of an audio cd by scanint the directory for CDA files.  
        /// </summary>
        static public void DiscReadCDAFiles()
        {
            TrackLengthFrames.Clear();
            TrackLengthInMs.Clear();
            if (string.IsNullOrEmpty(CdromDriveLetter))
            {
                return;
            }

            List<string> cdaFiles = SSUtils.DirectoryFilesGet(CdromDriveLetter);
            if (cdaFiles.Count == 0)
            {
                return;
            }

            for (int index = 0; index < cdaFiles.Count; index++)
            {
                CDAFileRead(cdaFiles[index], TrackLengthInMs, TrackLengthFrames);
            }
        }

        /// <summary>
        /// Each entry in the cd directory has information about length of each audio program track.
        /// This function read the data, covert to milleseconds and adds the 
        /// track time and track frames to list supplied by caller.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="trackLengthInMs"></param>
        /// <param name="trackLengthFrames"></param>
        public static void CDAFileRead(string filename, List<int> trackLengthInMs, List<int> trackLengthFrames)
        {
            byte[] lengthBytes = new byte[4];
            int trackLengthMs = 0;
            int trackLengthFr = 0;

            byte[] data = SSUtils.ReadBinaryFileToByteArray(filename);
            if (data != null)
            {
                //Buried in the data is the track start in Frames (little-endian)
                lengthBytes[0] = data[28];
                lengthBytes[1] = data[29];
                lengthBytes[2] = data[30];
                lengthBytes[3] = data[31];
                int trackStartFrames = BitConverter.ToInt32(lengthBytes, 0);
                //is the 4 bytes more forward in the data file is the track length, in frames
                //which is converted to Ms, each second being 75 frames
                lengthBytes[0] = data[32];
                lengthBytes[1] = data[33];
                lengthBytes[2] = data[34];
                lengthBytes[3] = data[35];
                trackLengthFr = BitConverter.ToInt32(lengthBytes, 0);
                trackLengthMs = (int) (((double)trackLengthFr / FRAMES_PER_SECOND_DBL) * 1000);
            }

            trackLengthInMs.Add(trackLengthMs);
            trackLengthFrames.Add(trackLengthFr);

        }

        /// <summary> Returns a string for hashing some describing the track make-up of an audio CD.  </summary>
        static public string DiskIdHashSourceStringGet(List<int> trackLengthInMs)
        {
            DiscReadCDAFiles();
            string result = "";
            for (int track = 0; track < TrackLengthInMs.Count; track++)
            {
                result = result + TrackLengthInMs[track].ToString() + ",";
            }

            return result;
        }


        static List<int> TrackLengthInMs = new List<int>();
        static List<int> TrackLengthFrames = new List<int>();

        static double FRAMES_PER_SECOND_DBL = 75.0;

        /// <summary>
        /// Get/set the object used to register a callback from the call drive tray interrupt.
        /// </summary>
        public static theCDDriveTrayClosedCallbackHandler CDDriveTrayClosedCallbackHandler
        {
            get
            {
                return cDDriveTrayClosedCallbackHandler;
            }

            set
            {
                cDDriveTrayClosedCallbackHandler = value;
            }
        }



        public static bool IsAudioCd()
        {
            /* System level OS routines will crash if no CD in CD drive.
             * CD has audio .CDA files for each program track.
             * If the cd rom has files with a .cda extension such as a cd rom 2 disc, false is returned. */

            if (CdromDriveCount == 0)
            {
                return false;
            }

            string[] fileNameArray = SSUtils.FileFolderGetFilenames(cdromDriveLetter, true, SearchOption.TopDirectoryOnly, "*.CDA");
            if (fileNameArray.Length == 0)
            {
                return false;
            }

            return SSUtils.FileExtIsCDA(fileNameArray[0]);
        }

        /// <summary>
        /// Although not reliable when corrupt disc st, use this if you know the loaded disc is an audio cd.
        /// </summary>
        public static string CdromDriveSpecifier
        {
            get
            {
                return cdromDriveSpecifier;
            }

            set
            {
                cdromDriveSpecifier = value;
            }
        }

        public static ManagementEventWatcher w = null;

        public delegate void theCDDriveTrayClosedCallbackHandler();

        public static void CDDriveWatch()
        {
            WqlEventQuery q = new WqlEventQuery();
            ManagementScope scope = new ManagementScope(@"root\CIMV2");
            try
            {
                q.EventClassName = "__InstanceModificationEvent";
                q.WithinInterval = new TimeSpan(0, 0, 1);
                q.Condition = @"TargetInstance ISA 'Win32_LogicalDisk' and TargetInstance.DriveType = 5 and TargetInstance.VolumeName != null";
                w = new ManagementEventWatcher(scope, q);
                w.EventArrived += new EventArrivedEventHandler(CDREventArrived);
                w.Start();
            }
            catch (Exception ee)
            {
                SSUtils.WriteMessageToAppLog("Error: CDrom drive watcher failed. Error message: " + ee.Message);
            }
        }

        public static void CDREventArrived(object sender, EventArrivedEventArgs e)
        {
            //This event does not fire when the cd is ejected from the tray.
            if (CDDriveTrayClosedCallbackHandler != null)
            {
                CDDriveTrayClosedCallbackHandler();
            }
        }

    }
}
