/*
 * Builds standard error messages by code; only the two file-not-found codes are handled, and any
 * other code yields an empty string.
 */
using System;
using System.IO;

using Sollemex.UtilsBase;

namespace Sollemex.Utils
{
	public class ErrorStdMsg
	{
		public const int ERR_FILENOTFOUND = 1;
		public const int ERR_FILENOTFOUND_FNAMEONLY = 2;

		private const string FILENOTFOUND = "File not found.";
		private const string NOFILENAME = "No file specified.";

		public static string StandardMsgGet(int errorMsgIndex, string errorParm)
		{
			string errorMsg = "";
			switch (errorMsgIndex)
			{
				case ERR_FILENOTFOUND:
					errorMsg = FileNotFoundMsg(errorParm, false);
					break;
				case ERR_FILENOTFOUND_FNAMEONLY:
					errorMsg = FileNotFoundMsg(errorParm, true);
					break;
			}
			return errorMsg;
		}

		private static string FileNotFoundMsg(string errorParm, bool returnNameOnly)
		{
			string errorMsg = "";
			string fileName = "";
			// A null, empty or whitespace-only parameter gives "File not found. No file
			// specified."
			if (errorParm == null)
			{
				errorMsg = FILENOTFOUND + " " + NOFILENAME;
			}
			else if (errorParm.Trim() == "")
			{
				errorMsg = FILENOTFOUND + " " + NOFILENAME;
			}
			else
			{
				Tuple<int, string> pathType = SSUtils.FilePathTypeGet(errorParm);
				// For path types -1, 2 and 3 from SSUtils.FilePathTypeGet the parameter is shown
				// as given; otherwise it is cut to the file name or resolved against the current
				// directory into a full path.
				if (pathType.Item1 == -1 || pathType.Item1 == 2 || pathType.Item1 == 3)
				{
					fileName = errorParm;
				}
				else if (returnNameOnly)
				{
					fileName = Path.GetFileName(errorParm);
				}
				else
				{
					fileName = Path.GetFullPath(errorParm);
				}
				errorMsg = FILENOTFOUND + " File: " + fileName;
			}
			return errorMsg;
		}
	}
}
