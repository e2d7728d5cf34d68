/*
 * Reads metadata and cover art from media files through TagLib. MediaInfoGet opens the file
 * through TagFileGet, which records failures in the info object instead of throwing. It then maps
 * TagLib's media type flags to the int constants and fills the fields that apply to that type.
 * GetMP3TagPicture decodes embedded artwork into a Bitmap, but skips decoding when the artwork's
 * checksum equals the one passed in. That lets a caller avoid decoding the same artwork again for
 * the next file. ArtworkChecksumGet and GetMP3TagPicture both pick the picture through ArtworkGet,
 * so they compute the checksum from the same picture.
 */
using System;
using System.Drawing;
using System.IO;
using Sollemex.UtilsBase;
using TagLib;

namespace Sollemex.SolneTix
{
	public class TagUtils
	{
		public const int MEDIATYPE_UNKNOWN = 0;
		public const int MEDIATYPE_AUDIO = 1;
		public const int MEDIATYPE_VIDEO = 2;
		public const int MEDIATYPE_IMAGE = 3;
		public const int MEDIATYPE_TEXT = 4;
		// a combined enum flags value
		const MediaTypes videoAudioMediaType = MediaTypes.Video
		  | MediaTypes.Audio;
		/// <summary>
		/// Result codes written to GetMP3TagPicture's resultOut.
		/// </summary>
		public const int ArtworkNotFound = -1;
		public const int ArtworkDuplicate = 1;
		public const int ArtworkNewPicture = 2;

		public static void MediaInfoGet(string fileName, TagLibMediaInfo infoCB)
		{
			TagLib.File tagFile = TagFileGet(fileName, infoCB);
			if (!infoCB.IsValid)
			{
				return;
			}
			if (tagFile == null)
			{
				return;
			}

			string s = "";
			int mediaType = MediaTypeToInt(tagFile);
			infoCB.MediaType = mediaType;
			infoCB.Duration = tagFile.Properties.Duration;

			s = tagFile.Tag.Title;
			if (!string.IsNullOrEmpty(s))
			{
				infoCB.Title = s;
			}
			// Audio gets tags plus the artwork checksum. Video gets tags and frame size but no
			// checksum. Images get photo dimensions only. Text and unknown keep just the type,
			// duration and title.
			switch (mediaType)
			{
				case MEDIATYPE_AUDIO:
					TagsMP3Get(tagFile, infoCB);
					infoCB.ArtworkChecksum = ArtworkChecksumGet(tagFile);
					break;
				case MEDIATYPE_VIDEO:
					TagsMP3Get(tagFile, infoCB);
					infoCB.MediaWidth = tagFile.Properties.VideoWidth;
					infoCB.MediaHeight = tagFile.Properties.VideoHeight;
					break;
				case MEDIATYPE_IMAGE:
					infoCB.MediaWidth = tagFile.Properties.PhotoWidth;
					infoCB.MediaHeight = tagFile.Properties.PhotoHeight;
					break;
				case MEDIATYPE_TEXT:
					break;
				case MEDIATYPE_UNKNOWN:
				default:
					break;
			}
		}

		public static void TagsMP3Get(TagLib.File aTagFile, TagLibMediaInfo infoCB)
		{
			string tagValue;
			// TagLib's Track is a uint and is cast to int here.
			infoCB.TrackNumber = (int)aTagFile.Tag.Track;

			tagValue = aTagFile.Tag.FirstAlbumArtist;
			if (!string.IsNullOrEmpty(tagValue))
			{
				infoCB.AlbumArtist = tagValue;
			}
			tagValue = aTagFile.Tag.FirstPerformer;
			if (!string.IsNullOrEmpty(tagValue))
			{
				infoCB.Artist = tagValue;
			}
			tagValue = aTagFile.Tag.Album;
			if (!string.IsNullOrEmpty(tagValue))
			{
				infoCB.AlbumTitle = tagValue;
			}
		}

		/// <summary>
		/// Returns the first FrontCover picture. If there is none, the loop runs to the end and
		/// leaves pic as the last picture. For example, [Other, FrontCover, Back] returns the
		/// FrontCover, while [Other, Back] returns Back. It returns null only when the file has no
		/// pictures.
		/// </summary>
		private static IPicture ArtworkGet(TagLib.File aTagFile)
		{
			IPicture pic = null;
			IPicture[] pictures = aTagFile.Tag.Pictures;
			if (pictures.Length >= 1)
			{
				for (int n = 0; n < pictures.Length; ++n)
				{
					pic = pictures[n];
					if (pic.Type == PictureType.FrontCover)
					{
						break;
					}
				}
			}
			return pic;
		}

		/// <summary>
		/// Returns 0 both for a null file and for a file with no picture.
		/// </summary>
		public static uint ArtworkChecksumGet(TagLib.File aTagFile)
		{
			uint artworkChecksum = 0;
			if (aTagFile == null)
			{
				return artworkChecksum;
			}
			IPicture pic = ArtworkGet(aTagFile);
			if (pic != null)
			{
				// if the same image, use the same file cache image
				artworkChecksum = pic.Data.Checksum;
			}
			return artworkChecksum;
		}

		// return resultOut, ArtworkNotFound, ArtworkDuplicate, ArtworkNewPicture
		public static Bitmap GetMP3TagPicture(string mediaFileName,out uint outChecksum, uint skipOnChecksum,out int resultOut)
		{
			resultOut = ArtworkNotFound;
			uint artworkChecksum = 0;
			outChecksum = 0;
			Bitmap bitmap = null;
			// Passes a null info object, so an open failure is not reported and the result stays
			// ArtworkNotFound.
			TagLib.File aTagFile = TagFileGet(mediaFileName, null);
			if (aTagFile == null)
			{
				return bitmap;
			}
			IPicture pic = ArtworkGet(aTagFile);
			if (pic == null)
			{
				return bitmap;
			}

			try
			{
				artworkChecksum = pic.Data.Checksum;
				if (artworkChecksum == skipOnChecksum)
				{
					resultOut = ArtworkDuplicate;// same encoded jpeg picture artwork as last file
				}
				else
				{
					MemoryStream tagStream = new MemoryStream(pic.Data.Data);
					bitmap = new Bitmap(tagStream);
					resultOut = ArtworkNewPicture;
					outChecksum = artworkChecksum;
				}
			}
			catch (Exception e1)
			{
				// write a error message
				SSUtils.WriteMessageToAppLog("Warning: GetMP3TagPicture - Could not read MP3 picture tag data (cover artwork). " + e1.Message + ", Filename= " + mediaFileName);
			}
			return bitmap;
		}

		/// <summary>
		/// infoCB may be null; failures then just return null with no message.
		/// </summary>
		public static TagLib.File TagFileGet(string fileName, TagLibMediaInfo infoCB)
		{
			TagLib.File tagFile = null;
			if (string.IsNullOrEmpty(fileName))
			{
				if (infoCB != null)
				{
					infoCB.IsValid = false;
					infoCB.Message = "Error: TagFileGet Filename is blank.";
				}
				return null;
			}
			try
			{
				tagFile = TagLib.File.Create(fileName);
			}
			catch (Exception er)
			{
				if (infoCB != null)
				{
					infoCB.IsValid = false;
					infoCB.Message = "Warning: TagFileGet, Get MP3 Tag info failed. " + er.Message + " Filename: " + fileName;
				}
			}
			return tagFile;
		}
		/// <summary>
		/// The switch matches exact flag combinations. Video|Audio counts as video, but any other
		/// combination, such as Audio|Photo, falls through to unknown.
		/// </summary>
		public static int MediaTypeToInt(TagLib.File aTagFile)
		{
			int result = MEDIATYPE_UNKNOWN;
			if (aTagFile == null)
			{ return result; }
			if (aTagFile.Properties == null)
			{ return result; }
			// leave Unknown as default
			switch (aTagFile.Properties.MediaTypes)
			{
				case MediaTypes.None:
					result = MEDIATYPE_UNKNOWN;
					break;
				case MediaTypes.Audio:
					result = MEDIATYPE_AUDIO;
					break;
				case MediaTypes.Photo:
					result = MEDIATYPE_IMAGE;
					break;
				case MediaTypes.Video:
					result = MEDIATYPE_VIDEO;
					break;
				case videoAudioMediaType:
					result = MEDIATYPE_VIDEO;
					break;
				case MediaTypes.Text:
					result = MEDIATYPE_TEXT;
					break;
				default:
					result = MEDIATYPE_UNKNOWN;
					break;
			}
			return result;
		}

	}


}
