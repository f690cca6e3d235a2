/*
 * Sends HTTP requests through WebRequest and returns the response body as a string. Three private
 * overloads cover a request with a form or multipart body, one with a form body only, and one with
 * no body; the public Get calls the last. A status error that still carries a response yields that
 * response's body text rather than an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace CaldeRel
{
    public class HttpBase
    {
        /// <summary>
        /// Latin-1 maps each character to exactly one byte, so the files text is written byte for
        /// byte and its byte count equals its length.
        /// </summary>
        private static Encoding encoder = Encoding.GetEncoding("iso-8859-1");

        /// <summary>
        /// 发起HTTP请求
        /// </summary>
        /// <param name="method"></param>
        /// <param name="url"></param>
        /// <param name="queryParams"></param>
        /// <param name="multipart"></param>
        /// <param name="boundary"></param>
        /// <param name="files"></param>
        /// <returns></returns>
        private static string http(WebReqestMethod method, string url, string queryParams, bool multipart, string boundary, string files)
        {

            WebRequest httpRequest = System.Net.WebRequest.Create(url);
            httpRequest.Method = method.ToString();
            if (method.Equals(WebReqestMethod.POST))
            {
                // The declared length must match the bytes written below: queryParams counts as
                // UTF-8 and files as Latin-1, so "a=中" plus "xyz" gives 5 + 3 = 8.
                httpRequest.ContentLength = Encoding.UTF8.GetByteCount(queryParams) + encoder.GetByteCount(files);
                // With multipart, the boundary named in this header must be the one separating the
                // parts inside queryParams and files.
                if (multipart)
                    httpRequest.ContentType = string.Format("multipart/form-data; boundary={0}", boundary);
                else
                    httpRequest.ContentType = "application/x-www-form-urlencoded";
                //异常捕获
                try
                {
                    var requestStream = httpRequest.GetRequestStream();
                    // Parameters are written first and file text second, in the same order their
                    // byte counts were summed for ContentLength.
                    requestStream.Write(Encoding.UTF8.GetBytes(queryParams), 0, Encoding.UTF8.GetByteCount(queryParams));
                    requestStream.Write(encoder.GetBytes(files), 0, encoder.GetByteCount(files));
                    requestStream.Close();
                }
                catch (WebException)
                {

                }
            }


            try
            {
                using (var httpResponse = httpRequest.GetResponse())
                {
                    var stream = httpResponse.GetResponseStream();
                    // StreamReader decodes the body as UTF-8 unless a byte order mark says
                    // otherwise.
                    var sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }
            catch (WebException we)
            {
                // Error statuses return the server's body text instead of an exception; if no
                // response arrived, the WebException is thrown on.
                if (we.Response == null)
                    throw;
                // Disposing the error response through using releases it once its body has been
                // read.
                using (var httpResponse = we.Response)
                {
                    var stream = httpResponse.GetResponseStream();
                    var sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }





        }
        /// <summary>
        /// 发起HTTP请求
        /// </summary>
        /// <param name="method"></param>
        /// <param name="url"></param>
        /// <param name="queryParams"></param>
        /// <returns></returns>
        private static string http(WebReqestMethod method, string url, string queryParams )
        {

            WebRequest httpRequest = System.Net.WebRequest.Create(url);
            httpRequest.Method = method.ToString();
                // This overload sets a length and a form content type whatever the method, so
                // queryParams always goes out as the request body.
                httpRequest.ContentLength = Encoding.UTF8.GetByteCount(queryParams);
                httpRequest.ContentType = "application/x-www-form-urlencoded";
            //异常捕获
            try
            {
                var requestStream = httpRequest.GetRequestStream();
                requestStream.Write(Encoding.UTF8.GetBytes(queryParams), 0, Encoding.UTF8.GetByteCount(queryParams));
                requestStream.Close();
            }
            catch (WebException)
            {

            }


            try
            {
                using (var httpResponse = httpRequest.GetResponse())
                {
                    var stream = httpResponse.GetResponseStream();
                    var sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }
            catch (WebException we)
            {
                // Same handling as the multipart overload: the body of an error status is
                // returned, and no response at all rethrows.
                if (we.Response == null)
                    throw;
                using (var httpResponse = we.Response)
                {
                    var stream = httpResponse.GetResponseStream();
                    var sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }



        }

        /// <summary>
        /// 发起HTTP请求
        /// </summary>
        /// <param name="method"></param>
        /// <param name="url"></param>
        /// <returns></returns>
        private static string http(WebReqestMethod method,string url)
        {
           
            // No body or content headers are set; only the method and URL go out.
            WebRequest httpRequest = System.Net.WebRequest.Create(url);
            httpRequest.Method = method.ToString();
            
            try
            {
                using (var httpResponse = httpRequest.GetResponse())
                {
                    var stream = httpResponse.GetResponseStream();
                    var sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }
            catch (WebException we)
            {
                if (we.Response == null)
                    throw;
                using (var httpResponse = we.Response)
                {
                    var stream = httpResponse.GetResponseStream();
                    var sr = new StreamReader(stream);
                    return sr.ReadToEnd();
                }
            }
           
           

          
          
        }

        /// <summary>
        /// Http Get请求
        /// </summary>
        /// <param name="url"></param>
        public static string Get(string url)
        {
            // Uses the no-body overload, so any parameters must already be in the url's query
            // string.
            return http(WebReqestMethod.GET,url);
        }
    }
}
