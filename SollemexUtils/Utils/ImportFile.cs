/*
 * Plain holder for an import file name with a playlist number, a track number and an item id; the
 * constructor zeroes the playlist number and item id, and the track number defaults to zero.
 */
namespace Sollemex.Utils
{
	public class ImportFile
	{
		private string fileName;
		private int playlistNum;
		private int trackNum;
		private int itemId2; //item id for driving/region files

		public ImportFile(string fileNameIn)
		{
			FileName = fileNameIn;
			PlaylistNum = 0;
			ItemId2 = 0;
		}

		public string FileName
		{
			get { return fileName; }
			set { fileName = value; }
		}

		public int PlaylistNum
		{
			get { return playlistNum; }
			set { playlistNum = value; }
		}

		public int ItemId2
		{
			get { return itemId2; }
			set { itemId2 = value; }
		}

		public int TrackNum
		{
			get { return trackNum; }
			set { trackNum = value; }
		}
	}
}
