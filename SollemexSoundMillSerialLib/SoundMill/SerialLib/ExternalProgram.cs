using System;

namespace Sollemex.SoundMill.SerialLib
{
    /// <summary>
    /// An external program the application can launch; AppState keeps the list (extPrograms).
    /// </summary>
    [Serializable()]
    public class ExternalProgram
    {
    }
}
