/*
 * Holds disc title, artist, year, genre, ids and track titles from a WMP query, for
 * CDDB.TrackTitlesSetFromCDWMPInfo to copy into a CDDB. The title starts as CDDB.AUDIODFLT_TITLE.
 * An empty TrackTitle list or an empty DiscWMPCollId makes that method ignore everything here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Security.Cryptography;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
    /// <summary>
	/// CDWMPInfo is a data object class to hold CD info obtained from WMP query.
	/// </summary>
    public class CDWMPInfo
    {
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
        public string Discid
        {
            get { return discid; }
            set { discid = value; }
        }
        public int NumberOfTracks
        {
            // Derived from TrackTitle, so it changes as titles are added.
            get { return TrackTitle.Count; }
        }
        public string DiscidFull
        {
            get { return discidFull; }
            set { discidFull = value; }
        }
        public string DiscArtist
        {
            get { return dArtist; }
            set { this.dArtist = value; }
        }

        private string dtitle = CDDB.AUDIODFLT_TITLE;
        private string dArtist = "";
        private string dyear = "";
        private string dgenre = "";
        private string discid = "0";
        private string discidFull = "0/0";

        /// <summary>
        /// CDDB treats an empty value as meaning there was no query result.
        /// </summary>
        private string discWMPCollId = ""; // represents this CD's collection Id
        public string DiscWMPCollId
        {
            get { return discWMPCollId; }
            set { discWMPCollId = value; }
        }

        public List<string> TrackTitle = new List<string>();
    }
}
