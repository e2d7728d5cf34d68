/*
 * Fetches the response text for a URI line by line into a StringBuilder, using a timeout that all
 * callers share through the static RequestTimeout.
 */
using System;
using System.Text;
using Sollemex.UtilsBase;
using System.Net;
using System.IO;

namespace Sollemex.Utils
{
    public class WebUtils
    {
        public WebUtils()
        {

        }

        /// <summary>
        /// The value is in milliseconds and is applied to each request's Timeout, so 6000 lets a
        /// request wait up to 6 s for a response.
        /// </summary>
        static int requestTimeout = 6000;

        public static int RequestTimeout
        {
            get
            {
                return requestTimeout;
            }

            set
            {
                requestTimeout = value;
            }
        }

        public static StringBuilder WebRequestToStringBuilder(string uri)
        {
            StringBuilder stb = new StringBuilder();

            try
            {
                WebRequest wr = System.Net.WebRequest.Create(uri);

                //Wait for response up to the request timeout
                wr.Timeout = requestTimeout;

                wr.Credentials = CredentialCache.DefaultCredentials;
                // Any failure from here on, including a timeout, goes to the catch. The catch logs
                // the message and the URI and returns whatever lines were already appended, which
                // may be none.
                HttpWebResponse resp = (HttpWebResponse)wr.GetResponse();

                Stream resStream = resp.GetResponseStream();
                StreamReader reader = new StreamReader(resStream);

                //For each chance the web has corrupted, it should return empty string with no exceptions.
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // AppendLine ends each line with the platform newline, so the response's own
                    // line endings are not preserved.
                    stb.AppendLine(line);
                }

                reader.Close();
                resStream.Close();

                resp.Close();


            }
            catch (Exception ee)
            {
                SSUtils.WriteMessageToAppLog("Error: Web Request failed. " + ee.Message + ", URI=" + uri);
            }

            return stb;
        }
    }
}
