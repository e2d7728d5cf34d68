using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
    /// Defines list of cues, ie Item Cues, and other Items such as screen Scripts.
    /// 
    /// Cues are defined for playback or control desired during a broadcast or online presentation.
    /// For example, displaying a title card would have a start time of N ms, 
    /// duration determines the amount of time the title card is on air.
    /// 
    /// Items defined by a cue include individual audio program track, Screen Script, other items types which will be defined in future.
    /// </summary>
    [Serializable]
    public class IPCCueList : ICloneable, IIdentify
    {
        /// <summary>
        /// Default cuelist file name used for scripts loaded manually to continue playback of audio.
        /// </summary>
        public const string TempCuelistName = "TEMPCUELIST001.xml";

        string name = "";

        /// <summary>
        /// Get/Set the cuelist id.
        /// To preserve integrity and system wide reliable access to cues via the application, 
        /// this file must be saved after actually updating the cuelist.
        /// </summary>
        public int Id2
        {
            get
            {
                return id2;
            }

            set
            {
                id2 = value;
            }
        }
        int id2;

        /// <summary>
        /// To satisfie common interface, alias for Name field.
        /// </summary>
        public string Text
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        /// <summary>
        /// The list of cues.
        /// </summary>
        public List<IPCCue> Cues = new List<IPCCue>();

        /// <summary>
        /// A unique id2 for the list downloaded from a data service.
        /// </summary>
        public int SourceId
        {
            get
            {
                return sourceId;
            }

            set
            {
                sourceId = value;
            }
        }
        int sourceId;

        string sourcePath = "";

        /// <summary>
        /// Get/set the complete path and filename of the current cuelist file.
        /// Supplied when cuelist is loaded to memory.
        /// </summary>
        public string SourcePath
        {
            get
            {
                return sourcePath;
            }

            set
            {
                sourcePath = value;
            }
        }

        public IPCCueList()
        {
            id2 = SSUtils.Id2RandomGet();
            sourceId = SSUtils.Id2RandomGet();
            name = "IPCCueList" + id2;

        }

        /// <summary>
        /// Create new, clone of current. By convention the new object's source is the same as the cloned objects.
        /// </summary>
        public object Clone()
        {
            IPCCueList newobj = (IPCCueList)this.MemberwiseClone();
            List<IPCCue> ipcClones = new List<IPCCue>();
            foreach (IPCCue ipc in this.Cues)
            {
                ipcClones.Add((IPCCue)ipc.Clone());
            }
            newobj.Cues = ipcClones;
            return newobj;
        }

        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Get index in list or -1 if not found in list.
        /// </summary>
        /// <param name="cueId2"></param>
        /// <returns></returns>
        public int FindCueIndexInListById(int cueId2)
        {
            int result = -1;

            for (int index = 0; index < Cues.Count; index++)
            {
                if (Cues[index].Id2 == cueId2)
                {
                    result = index;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Get the number of cues in the list for a cue type IPCCue.TYPE_ITEM or IPCCue.TYPE_SCRIPT or IPCCue.TYPE_Any
        /// </summary>
        /// <returns></returns>
        int CountCuesByType(int cueType)
        {
            int count = 0;
            foreach (IPCCue ipc in Cues)
            {
                if (ipc.TargetType == cueType)
                {
                    count++;
                }
            }
            return count;
        }

        public int CountItemCues
        {
            get => CountCuesByType(IPCCue.TYPE_ITEM);
        }

        public int CountScriptCues
        {
            get => CountCuesByType(IPCCue.TYPE_SCRIPT);
        }

        /// <summary>
        /// Remove all cues from the cuelist that match the supplied type
        /// </summary>
        /// <param name="cueType"></param>
        public void CuesRemoveByType(int cueType)
        {
            for (int index = Cues.Count-1; index > -1; index--)
            {
                if (Cues[index].TargetType == cueType)
                {
                    Cues.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Find index of cuelist in supplied list by Name or -1 if not found.
        /// </summary>
        /// <param name="cuesListList"></param>
        /// <param name="cueListName"></param>
        /// <returns></returns>
        /// 
        public static int FindIdInListByName(List<IPCCueList> cuesListList, string cueListName)
        {
            cueListName = cueListName.ToUpper();

            int result = -1;

            for (int index = 0; index < cuesListList.Count; index++)
            {
                if (cuesListList[index].Name.ToUpper() == cueListName)
                {
                    result = cuesListList[index].Id2;
                    break;
                }
            }

            return result;
        }
        /// <summary>
        /// Find index of cue in supplied list by Id2 or -1 if not found.
        /// </summary>
        /// <param name="cuesListList"></param>
        /// <param name="cueId2"></param>
        /// <returns></returns>
        public static int FindIndexInListById(List<IPCCueList> cuesListList, int cueListId2)
        {
            int result = -1;

            for (int index = 0; index < cuesListList.Count; index++)
            {
                if (cuesListList[index].Id2 == cueListId2)
                {
                    result = index;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Esse equivalent of member function FindIndexInListById().
        /// Returns a reference to the cuelist object in the list supplied.
        /// </summary>
        /// <param name="cuesListList"></param>
        /// <param name="cueListId2"></param>
        /// <returns></returns>
        public static IPCCueList FindInListById(List<IPCCueList> cuesListList, int cueListId2)
        {
            IPCCueList result = null;

            int index = FindIndexInListById(cuesListList, cueListId2);
            if (index != -1)
            {
                result = cuesListList[index];
            }
            return result;
        }

        /// <summary>
        /// Returns a description in multiline string format of object state.
        /// </summary>
        /// <returns></returns>
        public string DescriptionGet()
        {
            string heading = "Cue List";
            StringBuilder stb = new StringBuilder();
            string headingOut = SSUtils.SectionHeading(heading);
            stb.AppendLine(headingOut);
            stb.AppendLine("Name: " + Name);
            stb.AppendLine("Id: " + Id2);
            stb.AppendLine();
            stb.AppendLine("Source List File: " + this.SourcePath);
            stb.AppendLine("Source Id: " + this.SourceId);
            stb.AppendLine();

            stb.AppendLine("Cues count: " + this.Cues.Count);
            stb.AppendLine();

            int index=1;
            foreach(IPCCue cue in Cues)
            {
                stb.AppendLine(index.ToString() + ". " + SSUtils.horzRuleShort);
                stb.AppendLine(cue.DescriptionGet());
                index++;
            }

            return stb.ToString();
        }

    }
}
