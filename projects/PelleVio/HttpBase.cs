/*
 * Sends plain HTTP GET or form-encoded POST requests through WebRequest and returns the reply body
 * as a string. Get and Post are the public entry points, each mapped to one of three private http
 * overloads. The fullest overload can also append a Latin-1 files section after the UTF-8 query
 * and label the body multipart with a given boundary. Every overload reads the body of error
 * replies as well, so a 4xx or 5xx status still yields text.
 */
using System;
using System.Resources;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace PelleVio
{
    public class HttpBase
    {
        /// <summary>
        /// Latin-1 maps each character below 256 to exactly one byte, so for such text the byte
        /// count of files equals its length.
        /// </summary>
        private static Encoding encoder = Encoding.GetEncoding("iso-8859-1");

        private static String http(WebReqestMethod method, String url, String queryParams, Boolean multipart, String boundary, String files)
        {
            WebRequest request = WebRequest.Create(url);
            // The enum member's name is used as the HTTP verb, so the members must be spelled as
            // verbs such as GET and POST.
            request.Method = method.ToString();
            if (method.Equals(WebReqestMethod.POST))
            {
                // ContentLength must equal the bytes written below: the UTF-8 bytes of the query
                // plus the Latin-1 bytes of files. Example: query "a=é" is 4 UTF-8 bytes and files
                // "xy" is 2 bytes, so the length is 6.
                request.ContentLength = Encoding.UTF8.GetByteCount(queryParams) + encoder.GetByteCount(files);
                if (multipart)
                {
                    // The same boundary text must also separate the parts inside files.
                    request.ContentType = String.Format("multipart/form-data; boundary={0}", boundary);
                }
                else
                {
                    request.ContentType = "application/x-www-form-urlencoded";
                }
                try
                {
                    Stream stream = request.GetRequestStream();
                    stream.Write(Encoding.UTF8.GetBytes(queryParams), 0, Encoding.UTF8.GetByteCount(queryParams));
                    stream.Write(encoder.GetBytes(files), 0, encoder.GetByteCount(files));
                    stream.Close();
                }
                catch (WebException ex)
                {

                }
            }

            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader responseReader = new StreamReader(responseStream);
                    return responseReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                // With no Response there is no reply body to read, so the exception is rethrown;
                // otherwise the error reply's body is returned like a normal one.
                if (ex.Response == null)
                    throw;
                using (WebResponse response = ex.Response)
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader responseReader = new StreamReader(responseStream);
                    return responseReader.ReadToEnd();
                }
            }
        }

        private static String http(WebReqestMethod method, String url, String queryParams)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = method.ToString();
            // The length is counted in UTF-8 bytes, not characters, so that it matches the bytes
            // written.
            request.ContentLength = Encoding.UTF8.GetByteCount(queryParams);
            request.ContentType = "application/x-www-form-urlencoded";
            try
            {
                Stream stream = request.GetRequestStream();
                stream.Write(Encoding.UTF8.GetBytes(queryParams), 0, Encoding.UTF8.GetByteCount(queryParams));
                stream.Close();
            }
            catch (WebException ex)
            {

            }

            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader responseReader = new StreamReader(responseStream);
                    return responseReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                using (WebResponse response = ex.Response)
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader responseReader = new StreamReader(responseStream);
                    return responseReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// No body is written, so no ContentLength or ContentType is set.
        /// </summary>
        private static String http(WebReqestMethod method, String url)
        {
            WebRequest request = WebRequest.Create(url);
            request.Method = method.ToString();

            try
            {
                using (WebResponse response = request.GetResponse())
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader responseReader = new StreamReader(responseStream);
                    return responseReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                    throw;
                using (WebResponse response = ex.Response)
                {
                    Stream responseStream = response.GetResponseStream();
                    StreamReader responseReader = new StreamReader(responseStream);
                    return responseReader.ReadToEnd();
                }
            }
        }

        public static String Get(String url)
        {
            return http(WebReqestMethod.GET, url);
        }

        /// <summary>
        /// queryParams is written unchanged, so it must already be form-urlencoded text.
        /// </summary>
        public static String Post(String url, String queryParams)
        {
            return http(WebReqestMethod.POST, url, queryParams);
        }
    }
}
