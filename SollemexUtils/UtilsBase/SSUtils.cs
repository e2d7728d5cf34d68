/*
 * Provides static helpers for the rest of the program. SSUtils issues random and hash-based Id2
 * numbers within Id2ValidRange, tests and sets uint bit flags, appends timestamped lines to the
 * application log, formats times and colors, and reads, writes and lists files. Most file helpers
 * catch exceptions, log them through WriteMessageToAppLog and return an empty, null or false
 * result instead of throwing. FileDialogParms collects dialog filters and joins them on request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using Sollemex.Utils;

namespace Sollemex.UtilsBase
{
	/// <summary>
	/// Several names share one value, so converting a value back to text can yield any of its alias
	/// names.
	/// </summary>
	public enum Severity
	{
		Error = 0, ERROR = 0,
		Warning = 1, WARNING = 1,
		Info = 2, info = 2, Information = 2,
		INFO_QUIET = 3,
		Verbose = 4
	}

	/// <summary>
	/// Common static utilities: ids, bit flags, the application log, time and color text, files and lists.
	/// </summary>
	public static class SSUtils
	{
		public delegate void DelegateNoParameters();

		/// <summary>
		/// Returned by dialog helpers on cancel. It differs from "", which those helpers return on
		/// error.
		/// </summary>
		public const string DIALOG_CANCELLED = "*DIALOG_CANCELLED*";

		public static string crlf = "\r\n";
		public static string horzRule = new string('=', 60);
		public static string horzRuleShort = new string('-', 30);

		/// <summary>
		/// Static initializers run in textual order, so AppProductName must stay above
		/// appUserDocsPath. Otherwise Path.Combine would receive null and throw.
		/// </summary>
		public static string AppProductName = "SoundMill";
		public static string appUserDocsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppProductName);
		public static string di = "";
		public static string cide = "";

		public static string[] mediaTypeNAudio = new string[] { "wav", "mp3", "aiff", "aif", "wma", "m4a", "aac", "mp4" };
		public static string[] audioDriverNames = new string[] { "DirectX", "NAudio" };
		public static string[] AppWindowNames = new string[] { "Media Items", "Scripts" };
		public static string[] ItemTypeNames = new string[] { "Media Item", "Script" };
		public static string[] AlignmentNames = new string[] { "Top Left", "Top Center", "Top Right", "Middle Left", "Middle Center", "Middle Right", "Bottom Left", "Bottom Center", "Bottom Right" };
		public static string[] DockNames = Enum.GetNames(typeof(DockStyle));
		public static string[] HorzAlignmentNames = Enum.GetNames(typeof(HorizontalAlignment));
		public static string[] AlignLeftRightNames = new string[] { "Left", "Right" };

		/// <summary>
		/// ImageFormatNames and ImageFormatTypes are index-parallel: SaveAsImageFileWithDialog uses
		/// one index for both the extension and the format.
		/// </summary>
		public static string[] ImageFormatNames = new string[] { "png", "bmp", "jpg", "gif", "tiff" };
		public static ImageFormat[] ImageFormatTypes = new ImageFormat[] { ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Jpeg, ImageFormat.Gif, ImageFormat.Tiff };

		/// <summary>
		/// MASK_BIT[i] holds only bit i, so MASK_BIT[0] is 1 and MASK_BIT[31] is 0x80000000.
		/// </summary>
		public static uint[] MASK_BIT = CreateMaskBits();
		public static Size Size00 = new Size(0, 0);
		/// <summary>
		/// Id2 values run from 1 to int.MaxValue - 1 inclusive, both for random ids and for hashed
		/// ids.
		/// </summary>
		public static Range Id2ValidRange = new Range(1, int.MaxValue - 1);

		/// <summary>
		/// System.Random is not thread-safe, so every use locks on it.
		/// </summary>
		private static Random random = new Random();
		private static object logLock = new object();

		#region Ids and numbers

		public static int GetRandomInt()
		{
			lock (random)
			{
				// The upper bound of Next is exclusive, so the result is from 1 to int.MaxValue -
				// 1.
				return random.Next(1, int.MaxValue);
			}
		}

		public static int Id2RandomGet()
		{
			lock (random)
			{
				// Adding 1 to High makes the exclusive bound int.MaxValue, so High itself can be
				// returned.
				return random.Next(Id2ValidRange.Low, Id2ValidRange.High + 1);
			}
		}

		/// <summary>
		/// Gives the same Id2 for the same text on every run, so names map to stable ids. Different
		/// texts can still collide. Null is hashed as an empty string.
		/// </summary>
		public static int Id2FromHashGet(string nameToHash)
		{
			byte[] hash = MD5.Create().ComputeHash(BytesUTF8Get(nameToHash ?? ""));
			// Takes the first four MD5 bytes as an int and clears the sign bit, giving a value
			// from 0 to int.MaxValue.
			int value = BitConverter.ToInt32(hash, 0) & int.MaxValue;
			// The modulo gives 0 to int.MaxValue - 2, and adding Low (1) maps that onto 1 to
			// int.MaxValue - 1, which is exactly Id2ValidRange.
			return Id2ValidRange.Low + (value % Id2ValidRange.High);
		}

		public static int Id2FromString(string text)
		{
			return Id2FromHashGet(text);
		}

		public static string GetStandardStringIdShort()
		{
			// Returns the first eight hex digits of a new GUID in upper case. The result is
			// random, not guaranteed unique.
			return Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
		}

		public static int RoundOffToNearestInterval(int value, int interval)
		{
			if (interval == 0)
			{
				return value;
			}
			// Rounds to the nearest multiple, with halves going away from zero. For example, 17
			// with interval 5 gives 3.4, then 3, then 15. 15 with interval 10 gives 1.5, then 2,
			// then 20, and -15 gives -20.
			return (int)Math.Round(value / (double)interval, MidpointRounding.AwayFromZero) * interval;
		}

		public static int BoolToInt(bool value)
		{
			return value ? 1 : 0;
		}

		public static int FindIntMatch(IList<int> values, int valueToFind)	// returns index OR -1 if none (not found)
		{
			if (values == null)
			{
				return -1;
			}
			return values.IndexOf(valueToFind);
		}

		public static void FillIntArraySeries(int[] values, int start)
		{
			// Fills the array with consecutive values: a length-3 array with start 5 becomes 5, 6,
			// 7.
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = start + i;
			}
		}

		private static uint[] CreateMaskBits()
		{
			uint[] masks = new uint[32];
			for (int i = 0; i < masks.Length; i++)
			{
				masks[i] = 1u << i;
			}
			return masks;
		}

		public static bool IsBitSet(this uint flags, uint mask)
		{
			// With a multi-bit mask, this is true if any one of those bits is set.
			return (flags & mask) != 0;
		}

		public static uint BitFlagSetExclusive(this uint flags, uint mask, bool isSet)
		{
			// Returns the new flags instead of changing the argument, because uint is passed by
			// value. Callers must assign the result.
			return isSet ? (flags | mask) : (flags & ~mask);
		}

		public static int ConvertStringToInt(string text, bool logError)	// returns -1 if not a number
		{
			int result;
			// Surrounding whitespace is trimmed, and null is treated as empty, so it fails to
			// parse and gives -1.
			if (!int.TryParse((text ?? "").Trim(), out result))
			{
				result = -1;
				if (logError)
				{
					WriteMessageToAppLog("Error: Not an integer value: " + text);
				}
			}
			return result;
		}

		#endregion

		#region Log and text

		/// <summary>
		/// Each call appends one timestamped line. The lock keeps lines from different threads in
		/// this process from interleaving.
		/// </summary>
		public static void WriteMessageToAppLog(string message)
		{
			string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + crlf;
			lock (logLock)
			{
				try
				{
					File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppProductName + ".log"), line);
				}
				catch (Exception)
				{
					// If the application folder can't be written, the line goes to the temp
					// folder. If that also fails, the message is dropped without any error.
					try
					{
						File.AppendAllText(Path.Combine(Path.GetTempPath(), AppProductName + ".log"), line);
					}
					catch (Exception) { }
				}
			}
		}

		public static string SectionHeading(string title)
		{
			return horzRule + crlf + title + crlf + horzRule;
		}

		public static string SubSectionHead(string title)
		{
			return title + crlf + horzRuleShort;
		}

		public static string ParagraphTitle(string title)
		{
			return crlf + title + ":";
		}

		#endregion

		#region Time

		public static string TimeNoLeadZerosToString(int milliseconds)
		{
			return TimeNoLeadZerosToString(TimeSpan.FromMilliseconds(milliseconds));
		}

		public static string TimeNoLeadZerosToString(TimeSpan time)		// ":ss", "m:ss" or "h:mm:ss"
		{
			// Whole days fold into hours, so 1 day 2 hours prints as "26:00:00". 3725 seconds
			// gives "1:02:05", 65 seconds gives "1:05" and 5 seconds gives ":05".
			if (time.TotalHours >= 1)
			{
				return ((int)time.TotalHours).ToString() + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
			}
			if (time.Minutes > 0)
			{
				return time.Minutes.ToString() + ":" + time.Seconds.ToString("00");
			}
			return ":" + time.Seconds.ToString("00");
		}

		public static string TimeNoLeadZerosToStringMillisecs(int milliseconds)
		{
			TimeSpan time = TimeSpan.FromMilliseconds(milliseconds);
			// 61005 ms gives "1:01" followed by ".005", that is "1:01.005".
			return TimeNoLeadZerosToString(time) + "." + time.Milliseconds.ToString("000");
		}

		public static string GetFormattedTime(int milliseconds, int precision, int mode)
		{
			return GetFormattedTime(TimeSpan.FromMilliseconds(milliseconds), precision, mode);
		}

		/// <summary>
		/// precision: milliseconds per fraction step (1 = .fff, 10 = .ff, 100 = .f; 0 or 1000+ = no fraction).
		/// mode: 0 = h:mm:ss always, 1 = no leading zero units.
		/// </summary>
		public static string GetFormattedTime(TimeSpan time, int precision, int mode)
		{
			int digits = 0;
			if (precision > 0 && precision < 1000)
			{
				// Turns the step into a digit count: 1 gives 3 digits, 10 gives 2 and 100 gives 1.
				// Other steps round through Log10, so 5 gives 2 digits.
				digits = 3 - (int)Math.Round(Math.Log10(precision));
			}
			// One unit of the last shown digit, in ticks. With no fraction, this is one second.
			long unitTicks = (long)Math.Pow(10, 3 - digits) * TimeSpan.TicksPerMillisecond;
			// Rounds the time to that unit before formatting. With precision 10, 1234 ms becomes
			// 1230 ms.
			time = new TimeSpan((long)Math.Round(time.Ticks / (double)unitTicks) * unitTicks);

			string text;
			if (mode == 0)
			{
				text = ((int)time.TotalHours).ToString() + ":" + time.Minutes.ToString("00") + ":" + time.Seconds.ToString("00");
			}
			else
			{
				text = TimeNoLeadZerosToString(time);
			}
			if (digits > 0)
			{
				// Keeps only the leading digits of the three-digit milliseconds. 1230 ms with 2
				// digits in mode 1 prints ":01.23".
				text += "." + time.Milliseconds.ToString("000").Substring(0, digits);
			}
			return text;
		}

		#endregion

		#region Colour and image

		/// <summary>
		/// Uses squared RGB distance. The input alpha is ignored, and on a tie the first color in
		/// KnownColor order wins.
		/// </summary>
		public static string ColorNearestNamed(Color color)
		{
			string nearestName = "";
			int nearestDistance = int.MaxValue;
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				Color named = Color.FromKnownColor(known);
				// Skips system colors, which depend on the desktop theme, and any color that isn't
				// fully opaque, such as Transparent.
				if (named.IsSystemColor || named.A != 255)
				{
					continue;
				}
				int dr = named.R - color.R, dg = named.G - color.G, db = named.B - color.B;
				int distance = dr * dr + dg * dg + db * db;
				if (distance < nearestDistance)
				{
					nearestDistance = distance;
					nearestName = named.Name;
				}
			}
			return nearestName;
		}

		public static string ColorRGBToHex(Color color)
		{
			return "#" + color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
		}

		public static Bitmap GradientRectCreate(Color color1, Color color2, Size size, int linearGradientMode)
		{
			// A zero width or height makes the Bitmap constructor throw. The caller owns the
			// returned bitmap and must dispose it.
			Bitmap bitmap = new Bitmap(size.Width, size.Height);
			Rectangle rect = new Rectangle(0, 0, size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, (LinearGradientMode)linearGradientMode))
			{
				g.FillRectangle(brush, rect);
			}
			return bitmap;
		}

		/// <summary>
		/// Shows a SaveFileDialog (preset to fileName and the format) and saves the image.
		/// Returns the file saved, DIALOG_CANCELLED on cancel, or "" on error (logged).
		/// </summary>
		public static string SaveAsImageFileWithDialog(string fileName, Bitmap image, int imageFormatIndex)
		{
			// An index outside ImageFormatNames throws here, before any dialog appears.
			string ext = ImageFormatNames[imageFormatIndex];
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = ext.ToUpper() + " Image (*." + ext + ")|*." + ext;
				dialog.DefaultExt = ext;
				dialog.OverwritePrompt = true;
				if (!string.IsNullOrEmpty(fileName))
				{
					dialog.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(fileName));
					dialog.FileName = Path.GetFileName(fileName);
				}
				if (dialog.ShowDialog() != DialogResult.OK)
				{
					return DIALOG_CANCELLED;
				}
				// The chosen path is copied out so that the dialog can be disposed before the
				// save.
				fileName = dialog.FileName;
			}
			try
			{
				image.Save(fileName, ImageFormatTypes[imageFormatIndex]);
			}
			catch (Exception ex)
			{
				WriteMessageToAppLog("Error: Save image file failed. " + ex.Message + ", Filename= " + fileName);
				return "";
			}
			return fileName;
		}

		public static bool SizeHasAZeroValue(Size size)
		{
			return size.Width == 0 || size.Height == 0;
		}

		#endregion

		#region Files and encoding

		public static List<string> DirectoryFilesGet(string folder)
		{
			List<string> files = new List<string>();
			try
			{
				files.AddRange(Directory.GetFiles(folder));
				// Sorted case-insensitively. If reading the directory fails, the list stays empty,
				// because GetFiles throws before anything is added.
				files.Sort(StringComparer.OrdinalIgnoreCase);		// track order
			}
			catch (Exception ex)
			{
				WriteMessageToAppLog("Error: Directory read failed. " + ex.Message + ", Folder= " + folder);
			}
			return files;
		}

		public static bool FileExtIsCDA(string fileName)
		{
			return string.Equals(Path.GetExtension(fileName), ".cda", StringComparison.OrdinalIgnoreCase);
		}

		public static string[] FileFolderGetFilenames(string folder, bool logError, SearchOption searchOption, string searchPattern)
		{
			try
			{
				// Unlike DirectoryFilesGet, this result is unsorted. On error it returns an empty
				// array and logs only when logError is set.
				return Directory.GetFiles(folder, searchPattern, searchOption);
			}
			catch (Exception ex)
			{
				if (logError)
				{
					WriteMessageToAppLog("Error: Folder read failed. " + ex.Message + ", Folder= " + folder);
				}
			}
			return new string[0];
		}

		public static byte[] ReadBinaryFileToByteArray(string fileName)		// null if unreadable
		{
			try
			{
				return File.ReadAllBytes(fileName);
			}
			catch (Exception ex)
			{
				WriteMessageToAppLog("Error: File read failed. " + ex.Message + ", Filename= " + fileName);
			}
			return null;
		}

		public static List<string> ReadTextFileToStringList(string fileName)	// empty if unreadable
		{
			List<string> lines = new List<string>();
			try
			{
				// FileShare.ReadWrite lets this read a file that another process still has open
				// for writing. If a read fails partway, the lines read so far are returned.
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				using (StreamReader reader = new StreamReader(fs))
				{
					string line;
					while ((line = reader.ReadLine()) != null)
					{
						lines.Add(line);
					}
				}
			}
			catch (Exception ex)
			{
				WriteMessageToAppLog("Error: File read failed. " + ex.Message + ", Filename= " + fileName);
			}
			return lines;
		}

		public static bool FileExistsOrCreate(string fileName)
		{
			if (File.Exists(fileName))
			{
				return true;
			}
			try
			{
				// Creates an empty file. The folder must already exist, or this fails and returns
				// false.
				File.WriteAllText(fileName, "");
			}
			catch (Exception ex)
			{
				WriteMessageToAppLog("Error: File create failed. " + ex.Message + ", Filename= " + fileName);
				return false;
			}
			return true;
		}

		public static bool FileExists(string fileName, bool logIfMissing)
		{
			// Null or empty names count as missing without touching the file system.
			bool exists = !string.IsNullOrEmpty(fileName) && File.Exists(fileName);
			if (!exists && logIfMissing)
			{
				WriteMessageToAppLog(ErrorStdMsg.StandardMsgGet(ErrorStdMsg.ERR_FILENOTFOUND, fileName));
			}
			return exists;
		}

		/// <summary>
		/// Item1: -1 invalid, 0 relative path, 1 absolute local path, 2 UNC network path, 3 URI. Item2: its description.
		/// </summary>
		public static Tuple<int, string> FilePathTypeGet(string path)
		{
			if (string.IsNullOrWhiteSpace(path) || path.IndexOfAny(Path.GetInvalidPathChars()) != -1)
			{
				return Tuple.Create(-1, "Invalid");
			}
			if (path.StartsWith(@"\\") || path.StartsWith("//"))
			{
				return Tuple.Create(2, "UNC");
			}
			Uri uri;
			// File-scheme URIs are excluded, so they fall through to the rooted and relative
			// checks.
			if (path.Contains("://") && Uri.TryCreate(path, UriKind.Absolute, out uri) && !uri.IsFile)
			{
				return Tuple.Create(3, "URI");
			}
			if (Path.IsPathRooted(path))
			{
				return Tuple.Create(1, "Absolute");
			}
			return Tuple.Create(0, "Relative");
		}

		public static string FileNameMakeValidChars(string fileName)
		{
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				// Each invalid character becomes '_', so "a:b?.txt" becomes "a_b_.txt".
				fileName = fileName.Replace(c, '_');
			}
			return fileName;
		}

		public static string FileExtRemoveDot(string fileExt)
		{
			return (fileExt ?? "").TrimStart('.');
		}

		public static string StringUTF8Get(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}

		public static byte[] BytesUTF8Get(string text)
		{
			return Encoding.UTF8.GetBytes(text);
		}

		public static bool SerializeToXMLFile(object obj, Type type, string fileName)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(type);
				// StreamWriter replaces any existing file. type must match obj, or Serialize
				// throws, and the error is logged.
				using (StreamWriter writer = new StreamWriter(fileName))
				{
					serializer.Serialize(writer, obj);
				}
			}
			catch (Exception ex)
			{
				WriteMessageToAppLog("Error: XML serialize failed. " + ex.Message + ", Filename= " + fileName);
				return false;
			}
			return true;
		}

		public static string XMLStringGetFromObject(object obj, Type type)
		{
			// Unlike SerializeToXMLFile, this catches nothing, so serializer errors reach the
			// caller.
			XmlSerializer serializer = new XmlSerializer(type);
			using (StringWriter writer = new StringWriter())
			{
				serializer.Serialize(writer, obj);
				return writer.ToString();
			}
		}

		#endregion

		#region Generic lists and arrays

		public static string[] GetStringArrayFromGenericList<T>(List<T> list)
		{
			// Null items become "" instead of throwing.
			return list.ConvertAll(item => item == null ? "" : item.ToString()).ToArray();
		}

		public static ArrayList GetArrayListFromGenericList<T>(List<T> list)
		{
			return new ArrayList(list);
		}

		public static List<T> CloneGenericList<T>(List<T> list)
		{
			// Items that implement ICloneable are copied through their own Clone, so the depth is
			// theirs. Other items are copied as is, which shares reference-type objects.
			return list.ConvertAll(item => item is ICloneable ? (T)((ICloneable)item).Clone() : item);
		}

		public static StringBuilder GetPropertyNamesValuesFromObject(Type type, object obj, int numberOfTabs)
		{
			StringBuilder sb = new StringBuilder();
			string tabs = new string('\t', numberOfTabs);
			foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				// Skips write-only and indexed properties, because GetValue with no index would
				// fail on them.
				if (!prop.CanRead || prop.GetIndexParameters().Length != 0)
				{
					continue;
				}
				object value;
				try
				{
					value = prop.GetValue(obj, null);
				}
				catch (Exception ex)
				{
					// Reflection wraps a getter's exception, so the inner message is shown in
					// place of the value.
					value = ex.InnerException != null ? ex.InnerException.Message : ex.Message;
				}
				sb.AppendLine(tabs + prop.Name + ": " + (value == null ? "null" : value.ToString()));
			}
			return sb;
		}

		public static string[] CombineArrays(string[] first, string[] second)
		{
			string[] combined = new string[first.Length + second.Length];
			first.CopyTo(combined, 0);
			second.CopyTo(combined, first.Length);
			return combined;
		}

		public static int IndexOfStringInArray(string[] values, string valueToFind, bool ignoreCase)	// returns index OR -1 if none
		{
			for (int i = 0; i < values.Length; i++)
			{
				// string.Compare treats two nulls as equal, so a null entry matches a null
				// valueToFind. The first match wins.
				if (string.Compare(values[i], valueToFind, ignoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public static string[] EnumGetValuesStrings(Type enumType)
		{
			return Enum.GetNames(enumType);
		}

		#endregion
	}

	/// <summary>
	/// Parameters of an Open/Save file dialog: filters are added one by one, then joined by BuildFilter.
	/// </summary>
	public class FileDialogParms
	{
		private List<string> filters = new List<string>();

		public string FileName = "";
		public string InitialDirectory = "";
		public string Title = "";
		public string DefaultExt = "";
		public string Filter = "";
		public bool OverwritePrompt = false;
		public bool ForceDialog = false;
		public bool AddAllFilesFilterFirst = false;

		public void AddFilter(string filter)		// "Description|*.ext"
		{
			filters.Add(filter);
		}

		/// <summary>
		/// Replaces the Filter field with the joined list. For example, with the flag set and
		/// AddFilter("WAV|*.wav"), the result is "All Files (*.*)|*.*|WAV|*.wav".
		/// </summary>
		public string BuildFilter()
		{
			List<string> all = new List<string>();
			if (AddAllFilesFilterFirst)
			{
				all.Add("All Files (*.*)|*.*");
			}
			all.AddRange(filters);
			Filter = string.Join("|", all.ToArray());
			return Filter;
		}
	}

	public static class TimeSpanExt
	{
		public static TimeSpan GetTimeSpanFromMilliseconds(int milliseconds)
		{
			// The cast to long comes before the multiply because int.MaxValue times 10000 ticks
			// would overflow int.
			return new TimeSpan((long)milliseconds * TimeSpan.TicksPerMillisecond);
		}
	}
}
