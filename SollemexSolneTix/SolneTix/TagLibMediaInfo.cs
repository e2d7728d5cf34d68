/*
 * Holds the metadata read from one media file. TagUtils.MediaInfoGet fills it in place and the
 * caller reads it afterwards. Every field starts at an empty string, zero, an unknown media type
 * or valid, so anything the tags lack shows up as these defaults. Reset puts all fields back to
 * those defaults so one instance can be reused for another file.
 */
using System;

namespace Sollemex.SolneTix
{
	public class TagLibMediaInfo
	{
		/// <summary>
		/// Starts true. TagFileGet sets it to false, together with Message, when the file name is
		/// blank or the file cannot be opened.
		/// </summary>
		private bool isValid = true;
		private int mediaWidth = 0;
		private int mediaHeight = 0;
		private string title = "";
		private string albumArtist = "";
		private string artist = "";
		private string albumTitle = "";
		private uint artworkChecksum = 0;
		private int mediaType = TagUtils.MEDIATYPE_UNKNOWN;
		private TimeSpan duration = TimeSpan.Zero;
		private int trackNumber = 0;
		private string message = "";

		public int MediaType
		{
			get { return mediaType; }
			set { mediaType = value; }
		}

		public TimeSpan Duration
		{
			get { return duration; }
			set { duration = value; }
		}

		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public int MediaWidth
		{
			get { return mediaWidth; }
			set { mediaWidth = value; }
		}

		public int MediaHeight
		{
			get { return mediaHeight; }
			set { mediaHeight = value; }
		}
		   
		public int TrackNumber
		{
		   get { return trackNumber; }
		   set { trackNumber = value; }
		} 

		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		public bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		public string AlbumArtist { get => albumArtist; set => albumArtist = value; }
		public string AlbumTitle { get => albumTitle; set => albumTitle = value; }
		public string Artist { get => artist; set => artist = value; }
		public uint ArtworkChecksum { get => artworkChecksum; set => artworkChecksum = value; }

		public TagLibMediaInfo()
		{
		}

		/// <summary>
		/// Call this before reusing an instance. MediaInfoGet only overwrites the title, artist and
		/// album fields when a tag is non-empty, and it returns early if IsValid is already false.
		/// Without a reset, values left over from the previous file would stay.
		/// </summary>
		public void Reset()
		{
			MediaType = TagUtils.MEDIATYPE_UNKNOWN;
			MediaHeight = 0;
			MediaWidth = 0;
			Title = "";
			Duration = TimeSpan.Zero;
			IsValid = true;
			Message = "";
			artworkChecksum = 0;
			artist = "";
			albumTitle = "";
			albumArtist = "";
			trackNumber = 0;
			message = "";
		}
	}
}
