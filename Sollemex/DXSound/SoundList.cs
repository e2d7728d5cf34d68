/*
 * Keeps a sound list's items, automation scripts and list-level settings in one serializable
 * object. The constructor fills defaults and random position values, and MigrationCheck runs right
 * after a saved list is read back. For lists stored by version 1, MigrationCheck converts IDs,
 * format, marker positions and volumes in a fixed order; for any other stored version it only
 * updates the version text and the schedules. RefreshAllSoundListIds gives imported items and
 * scripts new IDs and rewrites every step and script reference to match. FindInSoundList searches
 * items in a circle from a start index, and Clone builds a copy whose lists and default item are
 * separate objects.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Sollemex.UtilsBase;
using Sollemex.DXSoundBase;
using System.Collections.Generic;
using Sollemex.Utils;
using Sollemex.CLibBase;
using Sollemex.CLib;
using System.Xml.Serialization;

namespace Sollemex.DXSound
{
    /// <summary>
    /// Serializable List of Sound Items.
    /// Also holds the list of autoscripts belonging with the list, and holds some list specific data
    /// Has handy methods for converting the format for items to and from DX and not-DX.
    /// </summary>
    [Serializable]
    public class SoundList
    {
        /// <summary>
        /// Returned by FindInSoundList and GetScriptIndex when nothing matches.
        /// </summary>
        internal const int NOT_FOUND = -1;

        public DateTime LastUpdate
        {
            get { return lastUpdate; }
            set { lastUpdate = value; }
        }
        private DateTime lastUpdate = DateTime.Now;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Version of the list format. Set to "0.0" when missing,
        /// and set to the current version after migration.
        /// </summary>
        public string versionRel = "0.0";

        /// <summary>
        /// The constructor and a version 1 migration replace this starting value with
        /// SSUtils.GetRandomInt.
        /// </summary>
        private int id = 1761749465;

        private int yPos = 2050985707;
        /// <summary>
        /// The setter also refreshes the string copy yLoc, so set the position through this
        /// property rather than the field to keep the two in step.
        /// </summary>
        public int YPos
        {
            get { return yPos; }
            set
            {
                yPos = value;
                yLoc = yPos.ToString();
            }
        }
        /// <summary>
        /// The string copy xLoc starts with the same digits as this initializer and is refreshed by
        /// the XPos setter.
        /// </summary>
        private int xPos = 1067227045;
        public int XPos
        {
            get { return xPos; }
            set 
            { 
                xPos = value;
                xLoc = xPos.ToString();
            }
        }

        private string owner = "Unknown";
        public string Owner
        {
            get { return owner; }
            // The assigned text is stored only after the two CUtils calls transform it, so reading
            // Owner returns the transformed result rather than what was assigned, and that result
            // depends on XPos at the moment of assignment.
            set 
            { 
                owner = value;
                string ch = CUtils.Ch(XPos.ToString(), HashType.MD5);
                owner = CUtils.Ec(owner, CUtils.Gbck(ch));
            }
        }

        /// <summary>
        /// Filled by cloning SoundDXManager.categoryNames, so renaming a category here leaves the
        /// shared defaults unchanged.
        /// </summary>
        public string[] categoryNames;
        private SoundItem defaultSoundItem;
        public SoundItem DefaultSoundItem
        {
            get { return defaultSoundItem; }
            set { defaultSoundItem = value; }
        }
        /// <summary>
        /// Can be null on a deserialized list; MigrationCheck (version 1 path) and
        /// RefreshAllSoundListIds replace null with an empty list before looping.
        /// </summary>
        public List<AutoScript> autoScripts;

        public List<SoundItem> soundItems;

        private int startupScriptId = 0;
        /// <summary>
        /// The autoscript that will start right when the list is opened (Autoplay)
        /// </summary>
        public int StartupScriptId
        {
            get { return startupScriptId; }
            set { startupScriptId = value; }
        }

        private string uiContext = "";  // Hidden data for smart sensor
        public string UiContext
        {
            get { return uiContext; }
            set { uiContext = value; }
        }

        private string description = "";
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private string name = "Sound List";
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        // --- SmartSensor Stuff ---------------------
        private string yLoc = "2050985707";
        /// <summary>
        /// yLoc and xLoc hold the string form of the positions and are updated only through the
        /// YPos and XPos setters.
        /// </summary>
        private string xLoc = "1067227045";
              
        /// <summary>
        /// Create a new sound list with default name.
        /// </summary>
        public SoundList()
        {
            soundItems = new List<SoundItem>();
            defaultSoundItem = new SoundItem();
            autoScripts = new List<AutoScript>();

            VersionRelease ver = new VersionRelease(null);  // initializes with current version
            versionRel = ver.ToString();

            // The defaults array is cloned so that each list owns its own category names.
            categoryNames = (string[])SoundDXManager.categoryNames.Clone(); // default

            // XPos and YPos are set through their properties so that xLoc and yLoc follow, while
            // id is written to the field directly.
            XPos = SSUtils.GetRandomInt();
            YPos = SSUtils.GetRandomInt();
            id = SSUtils.GetRandomInt();

            // XPos must already hold its new random value here, because this key is derived from
            // it; a later change to XPos does not recompute uiContext.
            string ch = CUtils.Ch(XPos.ToString(), HashType.MD5);
            string hash = CUtils.Ec(" ", CUtils.Gbck(ch));
            uiContext = hash;
        }

        /// <summary>
        /// Use this method where the user imports scripts and adds them to an existing list.
        /// </summary>
        /// <param name="scriptsToAdd">scripts the user imported</param>
        public void AddScripts(List<AutoScript> scriptsToAdd)
        {
            // Scripts are appended as they are, with no new IDs, so call RefreshAllSoundListIds
            // afterwards if their IDs may clash with scripts already in the list.
            foreach (AutoScript script in scriptsToAdd)
            {
                autoScripts.Add(script);
            }
        }

        /// <summary>
        /// A sound list has internal dependent IDs. To avoid duplicates if a user adds a list from an existing list,
        /// call this method after import, or anytime the ID's might not be unique.
        /// The list has soun items and autoscripts, and the autoscripts have steps which reference item Ids.
        /// Save the old Ids first, then update to new Ids.
        /// So a list of old ID's and a list of new ID's are saved, 
        /// then each step's ID is set from the new ID list at the step's item index.
        /// </summary>
        /// <param name="inComingSList"></param>
        public static void RefreshAllSoundListIds(SoundList inComingSList)
        {
            // Sound items are renumbered first and every old and new ID is kept in parallel arrays
            // by list position, because steps refer to items and scripts by index and script-type
            // items refer to scripts by their old ID.
            if (inComingSList == null) return;

            int[] OldSndItemIds;
            int[] NewSndItemIds;
            int j = 0;
            // Position j in OldSndItemIds and NewSndItemIds belongs to the sound item at index j;
            // for example, item 2 with ID 50 that receives ID 812 gives Old[2]=50 and New[2]=812.
            OldSndItemIds = new int[inComingSList.soundItems.Count];
            NewSndItemIds = new int[inComingSList.soundItems.Count];

            foreach (SoundItem soundItem in inComingSList.soundItems)
            {
                OldSndItemIds[j] = soundItem.Id;
                soundItem.Id = SoundDXManager.UniqueId;
                NewSndItemIds[j] = soundItem.Id;
                j++;
            }

            if (inComingSList.autoScripts == null)
            {
                inComingSList.autoScripts = new List<AutoScript>();
            }

            int stepPlaySoundItemCmd = 0;      // Command int for manual playing a sound item
            int stepRunScriptCmd = 1;            // Command int for playing an autoscript
            int[] OldAsIds;
            int[] NewAsIds;
            j = 0;
            int idx = 0;
            OldAsIds = new int[inComingSList.autoScripts.Count];
            NewAsIds = new int[inComingSList.autoScripts.Count];
            // All script IDs are replaced before any step is rewritten, so that NewAsIds is
            // complete when steps look up script indexes.
            foreach (AutoScript aScript in inComingSList.autoScripts)
            {
                OldAsIds[j] = aScript.Id;
                aScript.Id = SoundDXManager.UniqueId;
                NewAsIds[j] = aScript.Id;
                j++;
            }
            j = 0;
            foreach (AutoScript aScript in inComingSList.autoScripts)
            {
                foreach (AutoStep step in aScript.Steps)
                {
                    // A step's ItemIndex is a position, not an ID: with Cmd 0 it selects a sound
                    // item, with Cmd 1 a script, and ItemId is overwritten with the new ID at that
                    // position.
                    idx = step.ItemIndex;
                    if (step.Cmd == stepPlaySoundItemCmd)
                    {
                        // An index past the end falls back to entry 0; for example, with 3 items,
                        // ItemIndex 5 takes NewSndItemIds[0].
                        if (idx > NewSndItemIds.Length - 1) idx = 0; // don't let it crash;
                        step.ItemId = NewSndItemIds[idx];
                    }
                    if (step.Cmd == stepRunScriptCmd)
                    {
                        if (idx > NewAsIds.Length - 1) idx = 0; // don't let it crash;
                        step.ItemId = NewAsIds[idx];
                    }
                }
                j++;
            }

            // Sound items of type AutoScript point at a script through ScriptId, which still holds
            // the old ID; the matching old ID's position gives the new ID, and an unmatched
            // ScriptId is left unchanged.
            foreach (SoundItem soundItem in inComingSList.soundItems)
            {
                if (soundItem.ItemType == (int)SndListItemType.AutoScript)
                {
                    j = 0;
                    foreach (AutoScript aScript in inComingSList.autoScripts)
                    {
                        if (soundItem.ScriptId == OldAsIds[j])
                        {
                            soundItem.ScriptId = NewAsIds[j];
                            break;
                        }
                        j++;
                    }
                }
            }
        }

        /// <summary>
        /// Only the IDs are replaced; step ItemIds and ScriptId values that point at these scripts
        /// are not rewritten here, unlike RefreshAllSoundListIds.
        /// </summary>
        public void ResetAllScriptIds(List<AutoScript> scriptsList)
        {
            foreach (AutoScript autoscript in scriptsList)
            {
                autoscript.Id = SoundDXManager.UniqueId;
            }
        }

        /// <summary>
        /// Gives each item a fresh SoundDXManager.UniqueId without updating any step or script
        /// reference to the old IDs.
        /// </summary>
        public void ResetAllSoundItemIds(List<SoundItem> sndItemList)
        {
            foreach (SoundItem soundItem in sndItemList)
            {
                soundItem.Id = SoundDXManager.UniqueId;
            }
        }

        /// <summary>
        /// Re-init the sound items volume, due to the versions.
        /// Version 1.0 Direct Sound gave the volume in range of 0 - 20000.
        /// The lowest volume was like 90%.
        /// Version 1.0 Native Sound gave volume as a percent (10 - 100).
        /// Version 2.0 just uses a percent, from (10 - 100). Default is 71.
        /// Since v1 didn't have some variables, and those also can be migrated.
        /// </summary>
        /// <param name="sndItemList"></param>
        public void ReInitSoundItemToV2Volume(List<SoundItem> sndItemList)
        {
            foreach (SoundItem soundItem in sndItemList)
            {
                soundItem.SetDirectXCapable(); // this version is DX
                // Volumes are converted by GetV2Volume; for example, a stored 20000 becomes 3000.
                soundItem.volume = GetV2Volume(soundItem.volume);

                // Any multiplier below 2 is raised to 2 and multi-play is switched off, so old
                // lists that lacked the value start with a single-play default.
                if (soundItem.PlayMultipler < 2)
                {
                    soundItem.PlayMultipler = 2;
                    soundItem.IsMultiPlay = false;
                }


                // Markers must not be null here; MigrationCheck runs InitSoundItemNaturalDuration
                // first, which replaces a null Markers with an empty list.
                foreach (Marker marker in soundItem.Markers)
                {
                    marker.Volume = GetV2Volume(marker.Volume);
                }
            }
        }

        /// <summary>
        /// Migrate the volume from the broken v1 volume system, to the percent v2 system.
        /// The default and so most volume values from old lists will be 20000.
        /// The method we arrived at is the best possible to get same playback levels from v1 UI
        /// to v2 backing system.
        /// </summary>
        /// <param name="v1Volume"></param>
        /// <returns>v2 version of volume</returns>
        private int GetV2Volume(int v1Volume)
        {
            // The result is (v1Volume + 10000) / 10, truncated: 20000 → 30000 → 3.0 → 3000, and 0
            // → 10000 → 1.0 → 1000.
            int newV = v1Volume + 10000;    // Change 20000 to 30000 say
            double percentV = newV / 10000.0;
            newV = (int)(percentV * 1000.0);
            return newV;
        }

        /// <summary>
        /// The duration wasn't stored before, so sound item marker positions (in milliseconds) could be off.
        /// This would create off markers for looping items when migrated to v2.0.
        /// So it will fill in the old marker values based on percental position into record.
        /// </summary>
        /// <param name="sndItemList"></param>
        private void InitSoundItemNaturalDuration(List<SoundItem> sndItemList)
        {
            int oldBufferLength = 0;
            bool markersExist = false;

            foreach (SoundItem soundItem in sndItemList)
            {
                markersExist = false;
                // The stored v1 buffer length is read before InitSoundFileNaturalDuration so that
                // positions are scaled from the value that was saved in the list.
                oldBufferLength = soundItem.BufferLengthV1;
                SoundDXManager.InitSoundFileNaturalDuration(soundItem);
                // Only a converted start marker sets markersExist, so when the start marker is
                // absent InitNullMarkers is called even if an end marker was converted.
                if ((soundItem.MarkerStart != null) && (soundItem.BufferLengthV1 != 0))
                {
                    soundItem.MarkerStart.At = GetV2Position(soundItem.MarkerStart.At, oldBufferLength, soundItem.NaturalDuration);
                    markersExist = true;
                }
                if ((soundItem.MarkerEnd != null) && (soundItem.BufferLengthV1 != 0))
                {
                    soundItem.MarkerEnd.At = GetV2Position(soundItem.MarkerEnd.At, oldBufferLength, soundItem.NaturalDuration);
                }

                if (!markersExist) soundItem.InitNullMarkers();

                if (soundItem.Markers == null) soundItem.Markers = new List<Marker>();

                foreach (Marker marker in soundItem.Markers)
                {
                    // A marker at 0 stays at 0; any other marker is scaled to the new duration, or
                    // set to 0 when no old length was stored, which avoids dividing by zero.
                    if (marker.At != 0)
                    {
                        if (oldBufferLength != 0) marker.At = GetV2Position(marker.At, oldBufferLength, soundItem.NaturalDuration);
                        else marker.At = 0;         // No record is length 0.
                    }
                }
            }
        }

        /// <summary>
        /// Taken from TimerString UC.
        /// </summary>
        /// <param name="oldPosition"></param>
        /// <param name="oldBufferLen"></param>
        /// <param name="newDuration"></param>
        /// <returns>new marker position for v2</returns>
        private int GetV2Position(int oldPosition, int oldBufferLen, TimeSpan newDuration)
        {
            // The position keeps its fraction of the old length: 5000 of 20000 is 0.25, and with a
            // natural duration of 8 seconds this gives 2000 ms.
            double percent = (double)oldPosition / (double)oldBufferLen;
            double temp = percent * newDuration.TotalMilliseconds;
            return (int)temp;
        }

        /// <summary>
        /// Assume all items for now.
        /// The system only uses Manged DX.
        /// Not all 1.0 version lists were managed. Won't save format data in file,
        /// so must init always. Only migration, so no problem.
        /// </summary>
        /// <param name="sndItemList"></param>
        public void InitAllSoundItemFormatDX(List<SoundItem> sndItemList)
        {
            foreach (SoundItem soundItem in sndItemList)
            {
                // Every item gets FORMAT_DX regardless of its stored value, and this runs only
                // during the version 1 migration. The version 1 format is DirectX, so the item is
                // marked DirectX-capable first: Format refuses FORMAT_DX otherwise.
                soundItem.SetDirectXCapable();
                soundItem.Format = SoundItem.FORMAT_DX;
            }
        }

        public int GetMaxIdValue()
        {
            // Starts at 0, so an empty list, or one with only negative IDs, returns 0.
            int maxId = 0;
            foreach (SoundItem item in soundItems)
            {
                if (item.Id > maxId) maxId = item.Id;
            }
            foreach (AutoScript sc in autoScripts)
            {
                if (sc.Id > maxId) maxId = sc.Id;
            }
            return maxId;
        }

        private void InitNullValues()
        {
        }

        /// <summary>
        /// 2.1 Migrate Schedules
        /// There was a lot of unused use of DayOfWeek, Date variables.
        /// Just call the autoscript migrate method which should check for null,
        /// and resort and migrate.
        /// </summary>
        private void MigrateOldSchedules()
        {
            // Each script handles its own null checks and reordering in
            // AutoScript.MigrateOldSchedules.
            foreach (AutoScript script in autoScripts)
            {
                script.MigrateOldSchedules();
            }
        }

        /// <summary>
        /// Called Right after deserialization.
        /// Only migration is from 1.0 to 2.0, so for now just do stuff if 
        /// it's version 1.0 already!
        /// </summary>
        /// <returns></returns>
        public bool MigrationCheck()
        {
            bool migrate = false;

            // A list saved without a version is treated as "0.0", which takes the version 1 path
            // below.
            if (versionRel == null) versionRel = "0.0";

            VersionRelease current = new VersionRelease(null);
            VersionRelease stored = new VersionRelease(versionRel);
            int storedMajor = stored.VersionInt;
            int releaseInt = stored.ReleaseInt;

            // A stored major version of 0 or 1 gets the full conversion; the steps must run in
            // this order, since the duration step creates the Markers list that the volume step
            // loops over.
            if (storedMajor <= 1)  // 1.0 Or 2.0 from XML
            {
                // The wait cursor is shown only while the conversion runs and the previous cursor
                // is put back before the message box opens.
                Cursor oldCursor = Cursor.Current;

                Cursor.Current = Cursors.WaitCursor;

                defaultSoundItem = new SoundItem();
                if (autoScripts == null) autoScripts = new List<AutoScript>();

                // Sound item IDs are replaced without rewriting the references to them held in
                // steps.
                this.ResetAllSoundItemIds(soundItems);
                InitAllSoundItemFormatDX(soundItems);
                InitSoundItemNaturalDuration(soundItems);

                ReInitSoundItemToV2Volume(soundItems);

                categoryNames = (string[])SoundDXManager.categoryNames.Clone(); // default

                // The positions, the ID and uiContext are rebuilt the same way as in the
                // constructor, replacing whatever values were loaded.
                XPos = SSUtils.GetRandomInt();
                YPos = SSUtils.GetRandomInt();
                id = SSUtils.GetRandomInt();

                string ch = CUtils.Ch(XPos.ToString(), HashType.MD5);
                string hash = CUtils.Ec(" ", CUtils.Gbck(ch));
                uiContext = hash;

                Cursor.Current = oldCursor;

                string conversion = "Sound list was converted to version 2 format. " +
                    "Some sound item values may need to be adjusted.";
                string conversionDetails = "Most marker postions, volumes, and default attributes were changed.";
                // The message box blocks until the user closes it, and the same text is then
                // written to the application log.
                MessageBox.Show(conversion + SSUtils.crlf + conversionDetails, "Version 2 Format Conversion", 
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                SSUtils.WriteMessageToAppLog(conversion);

                migrate = true;
            }

            // Any stored version that differs from the running one, including one just converted
            // above, gets its version text set to the current version, so the next load skips this
            // block.
            if (stored.CompareTo(current) != 0)
            {
                // do any migrating of individual items, or null values, etc..
                InitNullValues();
                // Schedules are migrated only when the stored version text is exactly "2.1".
                if (stored.ToString() == "2.1") MigrateOldSchedules();
                migrate = true;
                versionRel = current.ToString();
            }

            // True when either block ran, meaning the loaded list was changed in memory.
            return migrate;
        }

        /// <summary> 
        /// find a match in the name
        /// </summary>
        /// <param name="theFindString"></param>
        /// <returns></returns>
        public int FindInSoundList(string theFindString, int startIndex, SoundListFindType findType)
        {
            bool foundIt = false;
            int retIdx = startIndex;
            int length = soundItems.Count;
            string str;
            string findStr = theFindString;
            SoundItem soundItem;


            // startIndex is the position where the search begins and must lie within the list.
            if (soundItems.Count == 0)
            {
                return NOT_FOUND;
            }

            // When the search is not case sensitive, both the search text and each field are
            // upper-cased before comparing.
            if (!SoundDXManager.FindIsCaseSensitive)
            {
                findStr = findStr.ToUpper();
            }

            int i;
            // The loop checks each item once, wrapping round after the last: with 5 items and
            // startIndex 3, items 3, 4, 0, 1 and 2 are checked in that order.
            for (i = 0; i < soundItems.Count; i++)
            {
                soundItem = soundItems[retIdx];
                str = " ";
                if (findType == SoundListFindType.Name)
                {
                    str = soundItem.Name;
                }
                if (findType == SoundListFindType.Description)
                {
                    str = soundItem.Description;
                }
                if (findType == SoundListFindType.Filename)
                {
                    str = soundItem.SoundFile;
                    // Only the file name part of the path is compared, so folder names never
                    // produce a match.
                    str = Path.GetFileName(str);
                }
                if (!SoundDXManager.FindIsCaseSensitive)
                {
                    str = str.ToUpper();
                }
                // Any substring match counts, and retIdx then holds the index of the matching
                // item.
                if (str.IndexOf(findStr) != -1)
                {
                    foundIt = true;
                    break;
                }
                retIdx++;

                if (retIdx > soundItems.Count - 1)
                {
                    retIdx = 0;
                }
            }

            // When nothing matches after a full circle, NOT_FOUND (-1) is returned rather than the
            // wrapped index.
            if (!foundIt)
            {
                return NOT_FOUND;
            }
            return retIdx;
        }

        /// <summary>
        /// This is a deep copy clone, since all autoscripts share some objects.
        /// If it shares, the UI gets messed up,
        /// and you would also copy your testing autoscripts to the original.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies fields by reference, so each list, the default item and the
            // category array are replaced with copies below, while strings and numbers keep the
            // same values.
            SoundList newSndList = (SoundList)this.MemberwiseClone();
            newSndList.soundItems = SoundItemsListClone();
            newSndList.autoScripts = AutoScriptsListClone();
            newSndList.defaultSoundItem = (SoundItem)this.defaultSoundItem.Clone();
            newSndList.categoryNames = (string[])this.categoryNames.Clone();
            // The copy is stamped with the current time rather than the source's update time.
            newSndList.lastUpdate = DateTime.Now;
            return newSndList;
        }

        /// <summary>
        /// Deep copy of Autoscripts list to save for a long haul
        /// </summary>
        /// <returns></returns>
        public List<AutoScript> AutoScriptsListClone()
        {
            AutoScript newAutoScript;
            List<AutoScript> newList = new List<AutoScript>();
            foreach (AutoScript script in autoScripts)
            {
                newAutoScript = (AutoScript)script.Clone();
                // The ID is copied from the source after Clone, so the copy keeps the original's
                // ID whatever AutoScript.Clone assigns.
                newAutoScript.Id = script.Id;
                newList.Add(newAutoScript);
            }

            return newList;
        }

        /// <summary>
        /// Deep copy of Sound Items list to save for a long haul
        /// </summary>
        /// <returns></returns>
        public List<SoundItem> SoundItemsListClone()
        {
            SoundItem newSoundItem;
            List<SoundItem> soundItems2 = new List<SoundItem>();
            foreach (SoundItem sound in soundItems)
            {
                newSoundItem = (SoundItem)sound.Clone();
                // The item keeps its source ID after Clone, so steps copied with the scripts still
                // point at matching item IDs.
                newSoundItem.Id = sound.Id;
                soundItems2.Add(newSoundItem);
            }

            return soundItems2;
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller affect this sound list.
        /// </summary>
        public List<SoundItem> GetSoundItemList()
        {
            return soundItems;
        }

        public string GetCategoryName(int nameIdx)
        {
            int idx = nameIdx;
            // An index past the end falls back to the first category name.
            if (idx >= categoryNames.Length) idx = 0;
            return categoryNames[idx];
        }

        public string[] GetSoundItemNames()
        {
            string[] names = new string[soundItems.Count];
            int i = 0;
            foreach (SoundItem item in soundItems)
            {
                names[i] = item.Name;
                i++;
            }
            return names;
        }

        public string GetScriptName(int scriptId)
        {
            // When no script has this ID, the text "NOT_FOUND" is returned instead of a name.
            string name = "NOT_FOUND";
            int idx = GetScriptIndex(scriptId);
            if (idx != NOT_FOUND)
            {
                name = autoScripts[idx].Name;
            }
            return name;
        }

        public int GetScriptIndex(int scriptId)
        {
            // A linear search that returns the position of the first script with a matching ID, or
            // NOT_FOUND when none matches.
            int index = NOT_FOUND;
            int idx = 0;
            foreach (AutoScript script in autoScripts)
            {
                if (script.Id == scriptId)
                {
                    index = idx;
                    break;
                }
                idx++;
            }
            return index;
        }

        /// <summary>
        /// The first sound item with this ID, or null.
        /// </summary>
        public SoundItem SoundItemFindById(int soundItemId)
        {
            foreach (SoundItem item in soundItems)
            {
                if (item.Id == soundItemId)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// The first script with this ID, or null.
        /// </summary>
        public AutoScript ScriptFindById(int scriptId)
        {
            int idx = GetScriptIndex(scriptId);
            if (idx == NOT_FOUND)
                return null;
            return autoScripts[idx];
        }

        public string[] GetAutoScriptNames()
        {
            string[] names = new string[autoScripts.Count];
            int i = 0;
            foreach (AutoScript item in autoScripts)
            {
                names[i] = item.Name;
                i++;
            }
            return names;
        }

        /// <summary>
        /// The given list is stored by reference, not copied, so later changes to it by the caller
        /// show up in this sound list.
        /// </summary>
        public void SetSoundItemList(List<SoundItem> theList)
        {
            soundItems = theList;
        }

        /// <summary>
        /// Used as the name for tab in DXContainer
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return name;
        }
    }
}
