using System;

namespace Sollemex.SoundMill.SerialLib
{
    /// <summary>
    /// The saved layout of one tool strip; AppState keeps a list per window (toolStripAttrsMain, toolStripAttrsAutoMgr).
    /// </summary>
    [Serializable()]
    public class ToolStripAttrs
    {
    }
}
