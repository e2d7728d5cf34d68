/*
 * Holds one command line at a time and splits it into space-separated parameters. The text is set
 * through TextLine or read by ReadTextLineFromFile, and it can then pass through TextLineDecrypt.
 * Parse must run before ParmGet, ParmSet, ParmIntegerValueGet or ParmMakeUppercase see any
 * parameters. The password and the EcdcUtil object built from it are static, so every instance
 * shares them, while the line and ParmsArray belong to each instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sollemex.UtilsBase;
using System.Threading;

namespace Sollemex.Utils
{
    /// <summary>
    /// Encapsulates commandline and utility functions.
    /// </summary>
    public class TextLineParser
    {
        /// <summary>   (Password) storage. </summary>
        static string password = "";
        /// <summary>   Gets and sets the password used to decrypt the storage string.  Applies to the entire storage of arrays. </summary>
        public static string Password
        {
            get
            {
                return password;
            }
            set
            {
                // The EcdcUtil is rebuilt only when the password actually changes, so setting the
                // same value again keeps the shared object that every parser instance uses.
                if (value != password)
                {
                    password = value;
                    ecdcUtilObj = new EcdcUtil(password);
                }
                else
                {
                    password = value;
                }
                
            }
        }

        /// <summary>
        /// Stays null until the Password setter replaces it or TextLineDecrypt creates it lazily.
        /// </summary>
        static EcdcUtil ecdcUtilObj = null;
        /// <summary>   Array of parameters parsed from original input string. </summary>
        public string[] ParmsArray = new string[0];
        string textLine = "";

        public TextLineParser()
        {
        }

        public string TextLine
        {
            get
            {
                return textLine;
            }
            set
            {
                textLine = value;
            }
        }

        public void ReadTextLineFromFile(string fileName)
        {
            int retryCount = 0;
            //The file may still be held by its writer while we are reading it.
            //We need to wait or miss reading these commands.
            int retryDelayMs = 300;

            if (!string.IsNullOrEmpty(fileName))
            {
                List<string> fileLines = new List<string>();
                // Each empty read is followed by a 300 ms pause, so four attempts give a writer
                // about 1.2 s to release the file. If every attempt is empty, TextLine ends up
                // empty.
                const int retryAttempts = 4;
                for (int attempt = 0; attempt < retryAttempts; attempt++)
                {
                    fileLines = SSUtils.ReadTextFileToStringList(fileName);
                    if (fileLines.Count != 0)
                    {
                        break;
                    }
                    else
                    {
                        retryCount++;
                        Thread.Sleep(retryDelayMs);
                    }

                }

                if (retryCount > 0)
                {
                    SSUtils.WriteMessageToAppLog("Warning: File Read retries: " + retryCount.ToString());
                }

                // Only the first non-blank line is kept, trimmed, and later lines are ignored.
                // Example: the lines "", "  PLAY 3 ", "STOP" give TextLine "PLAY 3".
                TextLine = "";
                if (fileLines.Count > 0)
                {
                    string lineTemp = "";
                    foreach (string line in fileLines)
                    {
                        lineTemp = line;
                        lineTemp = lineTemp.Trim();
                        if (!string.IsNullOrEmpty(lineTemp))
                        {
                            TextLine = lineTemp;
                            break;
                        }
                    }

                }
            }
        }

        public void TextLineDecrypt()
        {
            if (string.IsNullOrEmpty(Password))
            {
                SSUtils.WriteMessageToAppLog("ERROR, TextLineParser cannot decrypt text. No password available. ");
                return;
            }

            if (ecdcUtilObj == null)
            {
                ecdcUtilObj = new EcdcUtil(Password);
            }

            string input = textLine;
            string result = "";

            // If Dc returns an empty result, the line is left unchanged and an error is logged, so
            // a later Parse splits the text as it was.
            result = ecdcUtilObj.Dc(input);
            if (string.IsNullOrEmpty(result))
            {
                SSUtils.WriteMessageToAppLog("ERROR, Decrypt failed. Text= " + textLine);
                return;
            }

            textLine = result;
        }

        public void Parse()
        {
            if (!string.IsNullOrEmpty(textLine))
            {
                string line70Char = "";
                // Lines longer than 75 characters are cut to their first 70, while lines of 71 to
                // 75 characters are kept whole. Example: an 80-character line keeps 70 characters,
                // and a 73-character line keeps all 73.
                if (textLine.Length > 75)
                {
                    line70Char = textLine.Substring(0, 70);

                }
                else
                {
                    line70Char = textLine;
                }

                string[] theParms = line70Char.Split(' ');
                List<string> theList = new List<string>();
                foreach (string parm in theParms)
                {
                    // Splitting on single spaces leaves empty entries wherever spaces repeat.
                    // Dropping them means "A  B" gives two parameters, not three.
                    if (!string.IsNullOrEmpty(parm))
                    {
                        theList.Add(parm);
                    }
                }
                ParmsArray = new string[theList.Count];
                //copy to array
                for (int index = 0; index < theList.Count; index++)
                {
                    ParmsArray[index] = theList[index];
                }
            }
            else
            {
                // ParmsArray is not cleared here, so the parameters from an earlier Parse remain.
                SSUtils.WriteMessageToAppLog("ERROR, Command Line invalid: Null or blank command. ");
            }
        }

        public void ParmMakeUppercase(int parmIndex)
        {
            if (ParmsArray.Length > parmIndex)
            {
                ParmsArray[parmIndex] = ParmsArray[parmIndex].ToUpper();
            }
        }

        public int ParmIntegerValueGet(int parmIndex)
        {
            // -1 is returned for an index past the end, which callers cannot tell apart from a
            // parsed -1.
            int result = -1;
            if (ParmsArray.Length > parmIndex)
                result = SSUtils.ConvertStringToInt(ParmsArray[parmIndex], false);

            return result;
        }



        /// <summary>   Gets a parameter. </summary>
        public string ParmGet(int parmIndex)
        {
            string result = "";
            if (ParmsArray.Length > parmIndex)
                result = ParmsArray[parmIndex];
            return result;
        }

        public void ParmSet(int parmIndex, string parmValue)
        {
            // An index past the end is ignored, and the array never grows.
            if (ParmsArray.Length > parmIndex)
                ParmsArray[parmIndex] = parmValue;
        }
    }
}
