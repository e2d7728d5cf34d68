/*
 * Holds serializable data for named groups of integer ids (IntGroup) and for audio CD metadata
 * (CDDB), plus a list of CDDB records keyed by disc hash (CDDBCollection). An IntGroup keeps its
 * child ids in groupId2List and marks itself modified through its Id2, Name and Description
 * setters; the static list helpers then test and reset that flag. A CDDB is filled by
 * DiscReadCDAFiles from a drive's track files, which sets file names, default titles and lengths.
 * TrackTitlesSetFromCDWMPInfo may later lay query results over those defaults. CDDBCollection
 * keeps one CDDB per DiskIdHash and puts newly added discs first.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Security.Cryptography;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
	/// IntGroup is a serializable data object class
	/// </summary>
    [Serializable]
    public class IntGroup : ICloneable, ITextStringSS, IIdentify
    {
        /// <summary>
        /// Indexed by GroupType, so its order must match TYPE_GENERICITEM (0) and TYPE_CUEITEM (1).
        /// SummaryGet and GroupTypeName throw for any other GroupType.
        /// </summary>
        public static string[] TypeNames = { "Item", "Cue" };
        public const int TYPE_GENERICITEM = 0;
        public const int TYPE_CUEITEM = 1;
        /// <summary>
        /// Shared by every IntGroup and incremented by each constructor call, so successive groups
        /// are named NewGroup0, NewGroup1 and so on.
        /// </summary>
        public static int newItemCounter = 0;
        // do not initialize these int and bool var because then will serialize those initialized values instead of the real ones
        private int groupType; // default generic item
        private int sourceListId2;
        private int id2;
        private static int sortType = 0;

        public static int SortType
        {
            get { return IntGroup.sortType; }
            set { IntGroup.sortType = value; }
        }
        private bool isModified;

        // These must be directly serialized because they are direct representation of the object.
        private string sourceListName = "";

        public int Id2
        {
            get { return id2; }
            // Only the Id2, Name (also reached through Text) and Description setters call
            // Modified. The other setters leave IsModified and LastModified alone.
            set { id2 = value; Modified(); }
        }
        public string Text // IListable
        {
            get { return name; }
            set { Name = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; Modified(); }
        }
        private string name = "NewGroup";

        public string Description
        {
            get { return description; }
            set { description = value; Modified(); }
        }
        private string description = "";

        public DateTime LastModified
        {
            get { return lastModified; }
            set { this.lastModified = value; }
        }
        private DateTime lastModified = System.DateTime.Now;

        // list of child ids
        public List<int> groupId2List = new List<int>();

        // Construtor1
        public IntGroup()
        {
            // A random id from SSUtils; nothing here checks it against ids already in use.
            id2 = SSUtils.Id2RandomGet();
            this.name = "NewGroup" + newItemCounter++;
        }

        /// <summary>
        /// MemberwiseClone shares the groupId2List reference, so the list is copied below.
        /// Assigning Id2 through the property calls Modified, which stamps LastModified with the
        /// current time. The flag is then cleared, so the clone ends up unmodified but with a fresh
        /// timestamp.
        /// </summary>
        public Object Clone()
        {
            IntGroup newObj = (IntGroup)this.MemberwiseClone();
            newObj.Id2 = SSUtils.Id2RandomGet();
            newObj.groupId2List = newObj.groupId2List.ToList(); // creates deep copy using Linq ToList
            newObj.IsModified = false;
            return newObj;
        }

        public override string ToString() { return this.name; }

        /// <summary>
        /// Linear search that returns the first position of id2ToFind, or -1 when it is absent or
        /// the list is empty.
        /// </summary>
        public static int FindIdInGroupId2List(int id2ToFind, List<int> aGroupId2List)
        {
            int index = -1;
            for (int i = 0; i < aGroupId2List.Count; i++)
            {
                if (id2ToFind == aGroupId2List[i])
                {
                    index = i;
                    break;
                }
            }
            return index;
        }
        /// <summary>
        /// Appends a header block (rule, type, name, id, source list) and then one line per child
        /// id through GroupItemsDescGet. The StringBuilder is appended to, not cleared.
        /// </summary>
        public static void SummaryGet(IntGroup aIntGroup,
                                        StringBuilder desc,
                                        ArrayList srcListNames,
                                        List<int> srcListIds)
        {
            desc.AppendLine(SSUtils.horzRuleShort);
            desc.AppendLine(aIntGroup.GroupTypeName + " Group:");
            desc.AppendLine("Name: " + aIntGroup.Name);
            desc.AppendLine("Id: " + aIntGroup.Id2.ToString());
            desc.AppendLine("Source List Id, Name: " + aIntGroup.SourceListId2.ToString() + ", " + aIntGroup.SourceListName);
            desc.AppendLine("");
            desc.AppendLine(IntGroup.TypeNames[aIntGroup.GroupType] + "s in Group:  Id, Name");
            GroupItemsDescGet(aIntGroup, desc, srcListNames, srcListIds);
        }

        /// <summary>
        /// srcListNames and srcListIds are parallel lists: the index FindIntMatch returns for an id
        /// in srcListIds picks its name. For example, groupId2List [7, 9] with srcListIds [9] and
        /// srcListNames ["Kick"] gives "1. 7\t*** NOT FOUND." and "2. 9\tKick". Lines are numbered
        /// from 1 in list order.
        /// </summary>
        public static void GroupItemsDescGet(IntGroup aIntGroup,
                                        StringBuilder desc,
                                        ArrayList srcListNames,
                                        List<int> srcListIds)
        {
            int ndx;
            int counter = 1;
            foreach (int i in aIntGroup.groupId2List)
            {
                ndx = SSUtils.FindIntMatch(srcListIds, i);
                if (ndx == -1)
                {
                    desc.AppendLine(counter.ToString() + ". " + i.ToString() + "\t*** NOT FOUND.");
                }
                else
                { 
                    desc.AppendLine(counter.ToString() + ". " + i.ToString() + "\t" + srcListNames[ndx]); 
                }
                counter++;
            }
        }

        public string GroupTypeName
        {
            get { return IntGroup.TypeNames[GroupType]; }
        }
        public int SourceListId2
        {
            get { return sourceListId2; }
            set { this.sourceListId2 = value; }
        }
        public int GroupType
        {
            get { return groupType; }
            set { this.groupType = value; }
        }

        public string SourceListName
        {
            get { return sourceListName; }
            set { this.sourceListName = value; }
        }

        /// <summary>
        /// Stops at the first modified group; an empty list returns false.
        /// </summary>
        public static bool IsListModified(List<IntGroup> aList)
        {
            bool isModified = false;
            foreach (IntGroup aIntegerGp in aList)
            {
                isModified = isModified || aIntegerGp.IsModified;
                if (isModified)
                {
                    break;
                }
            }
            return isModified;
        }

        /// <summary>
        /// Clears only the flags; each group's LastModified keeps its value.
        /// </summary>
        public static void ListModifiedReset(List<IntGroup> aList)
        {
            foreach (IntGroup aIntegerGp in aList)
            {
                aIntegerGp.IsModified = false;
            }
        }

        public bool IsModified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        private void Modified()
        {
            this.isModified = true;
            this.lastModified = System.DateTime.Now;
        }

    }

    [Serializable]
    public class CDDBCollection
    {
        private int count = 0;
        private bool isModified = false;

        public bool IsModified
        {
            get { return isModified; }
            set { this.isModified = value; }
        }

        public int Count
        {
            // Reads the list directly, so it stays correct when callers change the public
            // CDDB_CBs.
            get { return CDDB_CBs.Count; }
        }

        public List<CDDB> CDDB_CBs = new List<CDDB>();

        public CDDBCollection() { }

        public string[] ListOfNamesGet()
        {
            // One title per disc, in the list's current order.
            string[] nameArray = new string[Count];
            for (int i = 0; i < CDDB_CBs.Count; i++)
            {
                 nameArray[i] = CDDB_CBs[i].DiscTitle;
            }
            return nameArray;
        }

        /// <summary>
        /// Default sorting is reverse chronological order - newest first
        /// </summary>
        public void SortByDate()
        {
            if (Count > 0)
            { CDDB_CBs.Sort(delegate(CDDB x, CDDB y)
            { 
              // The arguments are swapped (y before x) so that later LastUsed values sort first.
              // List.Sort is not stable, so discs with equal times may change order.
              return DateTime.Compare(y.LastUsed, x.LastUsed);
            });
            }
        }

        // loop through internal cbCollection using Hashid
        public int DiskIndexFindByHashId(string aHashId)
        {
            // The loop has no break, so with duplicate hashes the last matching index is returned;
            // it returns -1 when none match. The comparison is case-sensitive string equality.
            int index = -1;
            for (int i = 0; i < CDDB_CBs.Count; i++)
            {
                if (aHashId == CDDB_CBs[i].DiskIdHash)
                {
                    index = i;
                }
            }
            return index;
        }

        public CDDB DiskCDDBFindByHashId(string aHashId)
        {
            CDDB cddb = null;
            // Returns null when the hash is not found.
            int hashIdNdx = DiskIndexFindByHashId(aHashId);
            if (hashIdNdx != -1)
            {
                cddb = CDDB_CBs[hashIdNdx];
            }
            return cddb;
        }

        /// <summary>
        /// AddCDDB adds cddb by the value of hashid. return 21 if new, 22 if changed.
        /// </summary>
        /// <param name="aCDDB"></param>
        /// <returns></returns>
        public int DiskCDDBAdd(CDDB aCDDB)
        {
            int dupIndex;
            int retVal = 0;

            // A null argument returns 0 and leaves the list and IsModified unchanged.
            if (aCDDB == null)
            { return retVal; }

            dupIndex = DiskIndexFindByHashId(aCDDB.DiskIdHash);
            if (dupIndex == -1)
            {
                // Both branches stamp LastUsed with the current time, so the added disc sorts
                // first under SortByDate.
                aCDDB.LastUsed = System.DateTime.Now;
                this.CDDB_CBs.Insert(0, aCDDB); // new items come first in list
                isModified = true;
                retVal = 21;
            }
            else
            {
                // replace the original
                aCDDB.LastUsed = System.DateTime.Now;
                // A replaced disc keeps its old position instead of moving to the front.
                this.CDDB_CBs[dupIndex] = aCDDB;
                isModified = true;
                retVal = 22;
            }

            return retVal;
        }
    }


    /// <summary>
	/// CDDB represents a CD's metadata
	/// </summary>
    [Serializable]
    public class CDDB
    {
        public static string AUDIODFLT_TITLE = "Audio CD";
        public static string TRACKDFLT_TITLE = "Track";
        public static string DFLT_DISKIDHASH = "0";
        /// <summary>
        /// Used to turn summed frame counts into milliseconds in DiscReadCDAFiles.
        /// </summary>
        private static double FRAMES_PER_SECOND_DBL = 75.0;

        
        private DateTime lastUsed;

        public bool IsDefault
        {
            get { return isDefault; }
            set { isDefault = value; }
        }
        public string DiscTitle
        {
            get { return dtitle; }
            set { dtitle = value; }
        }
        public string DiscYear
        {
            get { return dyear; }
            set { dyear = value; }
        }
        public string DiscGenre
        {
            get { return dgenre; }
            set { dgenre = value; }
        }
        public int NumberOfTracks
        {
            // Counts file names, not titles, so it can differ from TrackTitle.Count.
            get { return TrackFileNames.Count; }
        }
        public string DiskIdHash
        {
            get { return diskIdHash; }
            set { diskIdHash = value; }
        }

        public bool IsAudioCd
        {
            get { return isAudioCd; }
            set { this.isAudioCd = value; }
        }

        public string DiscArtist
        {
            get { return dartist; }
            set { this.dartist = value; }
        }

        public string ArtworkFile
        {
            get { return artworkFile; }
            set { artworkFile = value; }
        }

        public DateTime LastUsed
        {
            get { return lastUsed; }
            set { lastUsed = value; }
        }


        public List<string> TrackTitle = new List<string>();
        public List<string> TrackFileNames = new List<string>();
        public List<int> TrackLengthInMs = new List<int>();

        /// <summary>
        /// Filled only during DiscReadCDAFiles and summed there for the disc total.
        /// </summary>
        private List<int> TrackLengthFrames = new List<int>();

        private string dtitle = "";
        private string dartist = "";
        private string dyear = "";
        private string dgenre = "";
        private string discid = "";

        private string artworkFile = ""; // full path name of image file

        /// <summary>
        /// Stays true until TrackTitlesSetFromCDWMPInfo gets past both of its early returns.
        /// </summary>
        private bool isDefault = true;

        /// <summary>
        /// Starts at DFLT_DISKIDHASH, so every disc whose hash was never assigned shares this key
        /// in CDDBCollection.
        /// </summary>
        private string diskIdHash = DFLT_DISKIDHASH;
        /// <summary>
        /// Set only by DiscReadCDAFiles; ReportTracks prints it.
        /// </summary>
        private int discTotalLenMs = 0;
        private bool isAudioCd = false;

        public CDDB()
        { LastUsed = System.DateTime.Now; }

        public void TrackTitlesResetAll()
        {
            // Titles are overwritten only at indices present in both lists, so TrackTitle never
            // grows. Titles beyond the file count keep their text. The disc title resets to
            // AUDIODFLT_TITLE, while artist, year and genre stay as they were.
            int maxNdx = TrackTitle.Count - 1; // last index val
            string trackTitle = "";
            for (int i = 0; i < TrackFileNames.Count; i++)
            {
                if (i > maxNdx)
                { break; }
                trackTitle = Path.GetFileNameWithoutExtension(TrackFileNames[i]);
                TrackTitle[i] = trackTitle;
            }
            dtitle = AUDIODFLT_TITLE;
        }

        public override string ToString()
        { return DiscTitle; }

        #region Discdata

        public StringBuilder ReportTracks()
        {
            StringBuilder report = new StringBuilder();
            string timeNoLead0;
            string summaryStr;
            // The title is trimmed for display only, and a blank title prints as Unknown.
            String discTitle = DiscTitle.Trim();
            if (String.IsNullOrEmpty(discTitle))
            {
                discTitle = "Unknown";
            }
            report.AppendLine("Album: " + discTitle);
            if (!String.IsNullOrEmpty(DiscArtist))
                report.AppendLine("Artist: " + DiscArtist);
            if (!String.IsNullOrEmpty(DiscYear))
                report.AppendLine("Year: " + DiscYear);
            if (!String.IsNullOrEmpty(DiscGenre))
                report.AppendLine("Genre: " + DiscGenre);
            if (!String.IsNullOrEmpty(ArtworkFile))
                report.AppendLine("Artwork: " + ArtworkFile);
            report.AppendLine();
            timeNoLead0 = SSUtils.TimeNoLeadZerosToString(discTotalLenMs);
            report.AppendLine(NumberOfTracks + " Tracks,  Total length: " + timeNoLead0);
            report.AppendLine();
            // One line per title, paired with TrackLengthInMs at the same index, so that list must
            // be at least as long as TrackTitle.
            for (int i = 0; i < TrackTitle.Count; i++)
            {
                summaryStr = (i + 1).ToString() + " " + TrackTitle[i] + ", " + SSUtils.TimeNoLeadZerosToString(TrackLengthInMs[i]);
                report.AppendLine(summaryStr);
            }
            return report;
        }

        /// <summary>
        /// Exact, case-sensitive match on the full stored name. Returns the first index, or -1.
        /// </summary>
        public int TrackIndexFromFilename(string aFilename)
        {
            int index = -1;
            for (int i = 0; i < TrackFileNames.Count; i++)
            {
                if (aFilename == TrackFileNames[i])
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        public void DiscReadCDAFiles(String driveLetter)
        {
            // Every list and the total are cleared first, so a disc with fewer tracks leaves no
            // entries from the previous one.
            TrackTitle.Clear();
            TrackFileNames.Clear();
            TrackLengthInMs.Clear();
            TrackLengthFrames.Clear();
            discTotalLenMs = 0;

            dtitle = SystemInfo.DriveGetVolumeLabel(driveLetter);
            // Replaces the list object rather than filling it, so a reference taken to the old
            // TrackFileNames no longer follows this disc.
            TrackFileNames = SSUtils.DirectoryFilesGet(driveLetter);
            int TrackCount = TrackFileNames.Count;
            // With no files, the title stays the raw volume label and every other list stays
            // empty.
            if (TrackFileNames.Count == 0)
            {
                return;
            }
            // is it cda or other media
            isAudioCd = SSUtils.FileExtIsCDA(TrackFileNames[0]);
            // Only the first file's extension decides isAudioCd. For other media the method
            // returns with file names set but no titles or lengths.
            if (!isAudioCd)
            {
                return;
            }

            if (String.IsNullOrEmpty(dtitle))
            {
                dtitle = AUDIODFLT_TITLE;
            }

            string trackTitle = "";
            for (int i = 0; i < TrackCount; i++)
            {
                trackTitle = Path.GetFileNameWithoutExtension(TrackFileNames[i]);
                TrackTitle.Add(trackTitle);
                // SystemInfo.CDAFileRead gets both length lists. The sum below reads
                // TrackLengthFrames by index for every track, so it needs one frame count per
                // file.
                SystemInfo.CDAFileRead(TrackFileNames[i], TrackLengthInMs, TrackLengthFrames);
            }

            int lenFramesSum = 0;
            for (int i = 0; i < TrackCount; i++)
            {
                lenFramesSum = lenFramesSum + TrackLengthFrames[i];
            }
            // For example, tracks totalling 13500 frames give 13500 / 75 = 180 seconds, or 180000
            // ms. The int cast drops any fraction.
            discTotalLenMs = (int)(((double)lenFramesSum / FRAMES_PER_SECOND_DBL) * 1000);
        }

        /// <summary>
        /// This string represents the unique identifier for a disk. It is the combined length of
        /// all track lengths from all possible tracks on a disk. 
        /// </summary>
        public String DiskIdHashSourceStringGet()
        {
            // Built from TrackLengthInMs, so it only has content after DiscReadCDAFiles has run.
            return SystemInfo.DiskIdHashSourceStringGet(TrackLengthInMs);
        }

        public void TrackTitlesSetFromCDWMPInfo(CDWMPInfo cdwmpi)
        {
            // clear any prior track titles, else last track shows prior data if new cd has fewer tracks than prior cd.
            TrackTitlesResetAll();

            // ignore wmp info if it is incomplete
            if (cdwmpi.TrackTitle.Count == 0)
            {
                return;
            }

            // ignore wmp info if wmp had no query results
            if (String.IsNullOrEmpty(cdwmpi.DiscWMPCollId))
            {
                return;
            }

            // Copies titles only up to the shorter of the two lists, so query data never adds or
            // removes tracks.
            int maxNdx = TrackTitle.Count - 1; // last index val
            for (int i = 0; i < cdwmpi.TrackTitle.Count; i++)
            {
                if (i > maxNdx)
                { break; }
                TrackTitle[i] = cdwmpi.TrackTitle[i];
            }

            // Disc fields change only when the query supplied a value. TrackTitlesResetAll does
            // not reset artist, genre or year, so these otherwise keep earlier values. Only title
            // and artist are trimmed.
            if (!String.IsNullOrEmpty(cdwmpi.DiscTitle))
            {
                DiscTitle = cdwmpi.DiscTitle.Trim();
            }
            if (!String.IsNullOrEmpty(cdwmpi.DiscArtist))
            { DiscArtist = cdwmpi.DiscArtist.Trim(); }
            if (!String.IsNullOrEmpty(cdwmpi.DiscGenre))
            { DiscGenre = cdwmpi.DiscGenre; }
            if (!String.IsNullOrEmpty(cdwmpi.DiscYear))
            {
                string year = cdwmpi.DiscYear;
                // For example, "2012-05-01" splits into "2012", "05" and "01" and yields "2012". A
                // value with no four-character part, such as "08", is kept whole.
                string[] yearArray = cdwmpi.DiscYear.Split('-'); // year could be found like: 2012-XX-XX or 2008
                foreach (string yearstr in yearArray)
                {
                    if (yearstr.Length == 4)
                    {
                        year = yearstr; break;
                    }
                }
                DiscYear = year;
            }
            // Reached only past both early returns; those returns leave isDefault as it was.
            isDefault = false; // wmp information was fully set
        }
    }
    #endregion
}
