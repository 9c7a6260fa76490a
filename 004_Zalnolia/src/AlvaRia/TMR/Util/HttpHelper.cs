/*
 * Exchanges ration data with an HTTP server whose host is stored in urlConfig.info in the data
 * folder. Every call goes to the same base URL, and the server tells calls apart by a "request"
 * header (rations, ration, loading or unloading), with a "name" header where a ration is named.
 * Responses are read into a buffer sized by Content-Length and decoded as ASCII, and uploads post
 * ASCII text. Public calls catch every exception, report its message through errors and return
 * false.
 */
using System;
using System.IO;
using System.Net;
using AlvaRia.TMR.Manager;
using System.Text;
using AlvaRia.TMR.Data;

namespace AlvaRia.TMR.Util
{
    // web helper

    class HttpHelper
    {
        public static string GetUrl()
        {
            try
            {
                string urlFile = AppManager.DataFolder + "\\urlConfig.info";
                if (!UrlExisted) return string.Empty;

                TextReader tr = new StreamReader(urlFile);
                string ip = string.Empty;
                using (tr)
                {
                    ip = tr.ReadToEnd();
                    return string.Format("http://{0}:8080/TMRApp/", ip);
                }
            }
            catch
            {
                return string.Empty;
            }
        }
        public static bool UrlExisted
        {
            get
            {
                string urlFile = AppManager.DataFolder + "\\urlConfig.info";
                if (File.Exists(urlFile)) return true;
                return false;
            }
        }

        static void FormatRequestHeader(WebRequest request, string method)
        {
            request.Method = method;
            request.ContentType = "text/html";
        }

        /// <summary>
        /// Reads until the stream returns 0 bytes or the buffer is full. For a Content-Length of 10
        /// delivered as 6 then 4 bytes, offset reaches 10 and the loop stops. The whole buffer is
        /// decoded, including any part not filled.
        /// </summary>
        static string Read(WebResponse response)
        {
            using (Stream stream = response.GetResponseStream())
            {
                byte[] buffer = new byte[response.ContentLength];
                int offset = 0;
                int read =-1;
                while (read != 0)
                {
                    read = stream.Read(buffer, offset, buffer.Length-offset);
                    offset += read;
                    if (offset >= buffer.Length) break;
                }
                return ASCIIEncoding.ASCII.GetString(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// ContentLength must be set before GetRequestStream opens the body. The text goes out in
        /// slices of at most 1024 bytes, so 2500 bytes are written as 1024, 1024 and 452.
        /// </summary>
        private static void WriteStream(HttpWebRequest request, string content)
        {
            byte[] aryContent = Encoding.ASCII.GetBytes(content);
            request.AllowWriteStreamBuffering = true;
            request.ContentLength = aryContent.Length;
            int i = 0;
            using (Stream send = request.GetRequestStream())
            {
                while (i < aryContent.Length)
                {
                    int len = aryContent.Length - i;
                    if (len > 1024) len = 1024;
                    send.Write(aryContent, i, len);
                    i += len;
                }
                send.Flush();
                send.Close();
            }
        }
        
        /// <summary>
        /// The body is split into names at each character with code 8. On failure the array stays
        /// empty.
        /// </summary>
        public static bool GetRations(out string[] lstRations, out string errors)
        {
            errors = string.Empty;
            lstRations = new string[0];
            try
            {
                // With no URL file, GetUrl returns an empty string, which makes Create throw. The
                // method then returns false with that exception's message.
                WebRequest request = HttpWebRequest.Create(GetUrl());
                FormatRequestHeader(request, "get");
                request.Headers.Add("request", "rations");
                string key = Read(request.GetResponse());

                lstRations =key.Split(Convert.ToChar(8));
                return true;
            }
            catch(Exception e)
            {
                errors = e.Message;
                return false;
            }
        }

        public static bool GetRation(string name, out string xmlContent, out string errors)
        {
            xmlContent = string.Empty;
            errors = string.Empty;

            try
            {
                WebRequest request = HttpWebRequest.Create(GetUrl());
                FormatRequestHeader(request, "get");
                request.Headers.Add("name", name);
                request.Headers.Add("request", "ration");
                xmlContent=Read(request.GetResponse());
                return true;
            }
            catch (Exception e)
            {
                errors = e.Message;
                return false;
            }
        }

        public static bool UploadLoading(string name, string xmlContent, out string errors)
        {
            return Upload(name, "loading", xmlContent, out errors);
        }

        static bool Upload(string name, string type, string xmlContent, out string errors)
        {
            errors = string.Empty;
            try
            {
                // Sends the body without waiting for a 100-Continue reply. The setting is
                // process-wide, so it affects later requests too.
                System.Net.ServicePointManager.Expect100Continue = false;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GetUrl());
                FormatRequestHeader(request, "Post");
                request.Headers.Add("request", type); 
                request.Headers.Add("name", name);
                WriteStream(request, xmlContent);

                // Only success matters here; the response is closed unread so its connection is
                // released.
                request.GetResponse().Close();

                return true;
            }
            catch (Exception e)
            {
                errors = e.Message;
                return false;
            }
        }
        public static bool UploadUnloading(string name, string xmlContent, out string errors)
        {
            return Upload(name, "unloading", xmlContent, out errors);
        }
    }
}
