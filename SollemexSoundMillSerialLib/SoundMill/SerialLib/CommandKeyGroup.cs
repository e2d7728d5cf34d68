using System;
using System.Collections.Generic;
using Sollemex.Utils;

namespace Sollemex.SoundMill.SerialLib
{
    /// <summary>
    /// A named list of command keys: one favourite set of player shortcuts (AppState.plrCmdKeysFavs).
    /// </summary>
    [Serializable()]
    public class CommandKeyGroup
    {
        private string name = "";
        private List<CommandKey> commandKeyList = new List<CommandKey>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public List<CommandKey> CommandKeyList
        {
            get { return commandKeyList; }
            set { commandKeyList = value; }
        }
    }
}
