using System;

namespace Sollemex.SoundMill.SerialLib
{
    /// <summary>
    /// A script schedule; AppState keeps the favourite one and hands out clones of it (ScheduleFavorite).
    /// </summary>
    [Serializable()]
    public class Schedule : ICloneable
    {
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
