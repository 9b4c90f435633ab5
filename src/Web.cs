/*
 * Fetches a page over HTTP as text, with one special case. When the GET response contains both
 * "evoTopsites" and a "<!-- RULES -->" comment, the method posts iagree=I+Agree to the same URL
 * and returns that second response instead. Any failure of the GET is caught and leaves an empty
 * string, which License treats as invalid.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace BelvoLor
{
	class Web
	{
        private static string useragent = "BelvoLor 1.0 (http://www.vendor.example/)";

        public Web()
		{
		}

        static public string GetPage(string url)
        {
            StringBuilder html = new StringBuilder("");

            try
            {
                HttpWebRequest wreq = (HttpWebRequest)WebRequest.Create(url);
                wreq.Method = "GET";
                wreq.UserAgent = useragent;
                wreq.Referer = url;
                HttpWebResponse wresp = (HttpWebResponse)wreq.GetResponse();
                // The reader starts as UTF-8 but switches encoding if the stream begins with a
                // byte-order mark.
                StreamReader sr = new StreamReader(wresp.GetResponseStream(), System.Text.Encoding.UTF8, true);
                html.Append(sr.ReadToEnd());
                sr.Close();
            }
            catch (Exception)
            {
            }
            string content = html.ToString();
            // The POST sits outside the try block, so an error while posting propagates to the
            // caller instead of turning into an empty string.
            if (content != "" && content.IndexOf("evoTopsites") > -1 && content.IndexOf("<!-- RULES -->") > -1)
            {
                string post = "iagree=I+Agree";
                byte[] data = UTF8Encoding.UTF8.GetBytes(post);

                HttpWebRequest wreq = (HttpWebRequest)WebRequest.Create(url);
                wreq.Method = "POST";
                wreq.UserAgent = useragent;
                wreq.Referer = url;
                wreq.ContentType = "application/x-www-form-urlencoded";
                // ContentLength must match the bytes written, which is 14 for this ASCII body.
                wreq.ContentLength = data.Length;
                Stream stream = wreq.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close(); 
                HttpWebResponse wresp = (HttpWebResponse)wreq.GetResponse();
                StreamReader sr = new StreamReader(wresp.GetResponseStream(), System.Text.Encoding.UTF8, true);
                html = new StringBuilder();
                html.Append(sr.ReadToEnd());
                sr.Close();
                content = html.ToString();
            }

            return content;
        }
	}
}
