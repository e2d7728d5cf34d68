using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
    /// Concept of audio and other cues. Several programs indicate how and when to playback or manage audio and other elements, such as screen scripts.
    /// This class defines the structure for those cues.  The concept is each cue defines a target such as an item or screen script.
    /// 
    /// NOTE the target to software is typecast by real items, so this abstract class defines the anchor.
    /// </summary>
    [Serializable]
    public class IPCCue : ICloneable, IIdentify
    {
        /// <summary>
        /// Used when extracting audio CD and converting to Wav file.
        /// </summary>
        public const string CUEBASENAME = "Cue";

        /// <summary>
        /// Cue targets a Playback Channel item.  Playback Channel items provide access to audio program tracks such as CD and Wav files.
        /// </summary>
        public const int TYPE_ITEM = 0;
        /// <summary>
        /// Cue targets a screen script.  The screen script is executed against display channels.
        /// </summary>
        public const int TYPE_SCRIPT = 1;
        /// <summary>
        /// Undefined type, see code that consumes. 
        /// </summary>
        public const int TYPE_ANY = 2;

        int id2;

        /// <summary>
        /// The list of remote clients, populated by IPCLBasic when assigned to this.
        /// </summary>
        public static List<IPCClient> RemoteClients = null;

        /// <summary>
        /// Get/Set the cue id to be unique within the cuelist.
        /// To preserve integrity and system wide reliable access to cues via the application, 
        /// this file must be saved after actually updating the cuelist.
        /// NOTE the obj management is global.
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

        /// <summary>
        /// In framework for IIdentify of the end client.
        /// </summary>
        [XmlIgnore]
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

        string targetFilename = "";

        string name = "";
        /// <summary>
        /// Used as name for new cues and audio wav files from CD extracts
        /// </summary>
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

        string keywords = "";

        /// <summary>
        /// Typically used for TTS voice playback, original use, summary of auto call that prompted cue selection.
        /// </summary>
        public string Keywords
        {
            get
            {
                if (keywords == null)
                {
                    keywords = "";
                }

                return keywords;
            }

            set
            {
                keywords = value;
            }
        }

        /// <summary>
        /// Are this Cue's target's type. Use typecast function to cast appropriate the execution of the script.
        /// </summary>
        public static string[] TypeNames = { "Item", "Script", "Any" };

        public string TargetTypeName
        {
            get => TypeNames[TargetType];
        }

        /// <summary>
        /// Command line access to cue list
        /// </summary>
        public static string[] CuelistGetParms = { "Item", "Script", "Any" };
        public static int CuelistGetParmsGetInt(string aTypeString)
        {
            int result = -1;
            for (int index = 0; index < CuelistGetParms.Length; index++)
            {
                if (aTypeString.Equals(CuelistGetParms[index], StringComparison.InvariantCultureIgnoreCase))
                {
                    result = index;
                    break;
                }
            }

            return result;
        }

        int targetId;

        /// <summary>
        /// The object id to be cast.
        /// Cue Id and targetId may be the same id
        /// </summary>
        public int TargetId
        {
            get
            {
                return targetId;
            }

            set
            {
                targetId = value;
            }
        }

        int targetType;

        /// <summary>
        /// The object type to be cast.
        /// </summary>
        public int TargetType
        {
            get
            {
                return targetType;
            }

            set
            {
                targetType = value;
            }
        }

        int clientTargetId;

        /// <summary>
        /// When this id2 is non-zero, the script is executed on a remote windows client and not the local device.
        /// </summary>
        public int ClientTargetId
        {
            get
            {
                return clientTargetId;
            }

            set
            {
                clientTargetId = value;
            }
        }

        int durationMls;

        /// <summary>
        /// The Duration of the script in ms.
        /// </summary>
        public int DurationMls
        {
            get
            {
                return durationMls;
            }

            set
            {
                durationMls = value;
            }
        }

        /// <summary>
        /// When the cue is an audio item, this holds filename.  Other script types need to consider name for other things.
        /// e.g. SSRestart.cs sets this to loading old files cues from old versions of ipdrv and associated utilities.
        /// </summary>
        /// 
        /// These cues to the audio cue list from SMC did not have an id2 value. 
        /// The system user id2_text as the file key and ignored the id2.
        /// These cues are escalated/revamped to unique system cues with a id2. 
        /// This was implemented first for Audio Cues so the first time the app is run with an upgrade 
        /// each file cue (formally known as zone cues, 1000s) has an id2 instead.  
        /// The user saves the cue list to make this change permanent in the system.
        /// The file names of audio in the cue list continue to be relative.
        public string TargetFilename
        {
            get
            {
                return targetFilename;
            }

            set
            {
                targetFilename = value;
            }
        }

        public IPCCue()
        {
            id2 = SSUtils.Id2RandomGet();
            name = CUEBASENAME + id2;
        }

        /// <summary>
        /// Return cloned object by reference to caller.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public override string ToString()
        {
            return name;
        }

        public void Reset(int itemType)
        {
            this.Id2 = 0;
            this.TargetId = 0;
            this.ClientTargetId = 0;
            this.TargetType = itemType;
            this.DurationMls = 0;
            Name = "";
            TargetFilename = "";
            keywords = "";
        }

        public static int TypeNameGetInt(string aTypeString)
        {
            int result = -1;
            for (int index = 0; index < TypeNames.Length; index++)
            {
                if (aTypeString.Equals(TypeNames[index], StringComparison.InvariantCultureIgnoreCase))
                {
                    result = index;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns a description in multiline string format of object state.
        /// </summary>
        /// <returns></returns>
        public string DescriptionGet()
        {
            StringBuilder stb = new StringBuilder();
            stb.AppendLine("Cue Id, Name: " + this.Id2 + ", " + Name);

            stb.AppendLine("Target Id, Type: " + this.TargetId + ", " + TypeNames[TargetType]);
            if (TargetType == TYPE_ITEM)
            {
                stb.AppendLine("Target Filename: " + TargetFilename);
            }

            string timeString = SSUtils.TimeNoLeadZerosToStringMillisecs(DurationMls);
            stb.AppendLine("Duration: " + timeString + ", " + DurationMls + " ms");

            if (ClientTargetId != 0)
            {
                string clientIdKey = "Id: " + ClientTargetId.ToString();
                string clientName = "Unknown";
                if (RemoteClients != null)
                {
                    int index = IPCClient.FindIndexInListById(RemoteClients, ClientTargetId);
                    if (index != -1)
                    {
                        clientName = RemoteClients[index].Name;
                    }
                }
                stb.AppendLine("Remote Client Override: " + clientIdKey + ", " + clientName);
            }

            if (!string.IsNullOrEmpty(Keywords))
            {
                stb.AppendLine("Voice Phrase: " + Keywords);
            }

            return stb.ToString();
        }

        public static string[] CueNamesGet(List<IPCCue> ipcCues, bool prefixNumbers)
        {
            string[] result = new string[0];
            if (ipcCues == null)
            {
                return result;
            }

            result = new string[ipcCues.Count];
            string name = "";
            for (int i = 0; i < ipcCues.Count; i++)
            {
                name = "";
                if (prefixNumbers)
                {
                    name = (i + 1).ToString() + ". ";
                }

                name += ipcCues[i].Name;
                result[i] = name;
            }

            return result;
        }



    }
}
