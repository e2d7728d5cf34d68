/*
 * Serializable holder for one origin IPCClient and an optional list of remote clients, with a
 * random Id2 and a display name.
 */
using System;
using System.Collections.Generic;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
	/// IPCClientDefs is a serializable data object class.
	/// </summary>
    [Serializable]
    public class IPCClientDefs : ICloneable, IIdentify
    {
        public const String FileExtName = "IpcClientDefs";
        private int id2;
        private string name = "";

        // ipcClientDefs (optionally) holds list of clients
        public IPCClient OriginClient;
        /// <summary>
        /// The constructor does not create it, so it is null until assigned.
        /// </summary>
        public List<IPCClient> IpcClientRemoteList;

        public int Id2
        {
            get { return id2; }
            set { id2 = value; }
        }
        public string Text // IListable
        {
            get { return name; }
            set { name = value; }
        }

        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }

        public IPCClientDefs()
        {
            id2 = SSUtils.Id2RandomGet();
            this.name = "IPC Client Defs";
        }

        public Object Clone()
        {
            // Shallow copy: the clone keeps the same Id2 and shares OriginClient and the remote
            // list with the original.
            return this.MemberwiseClone();
        }

        public override string ToString() { return this.name; }
    }
}
