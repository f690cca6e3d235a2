/*
 * Base for requests that post form fields to a path under a configured domain and return the raw
 * reply text. Callers queue fields with AddStringParm into a dictionary kept on the instance, then
 * call Invoke with the URL from GetRequestUrl. Invoke also copies query-string pairs from that URL
 * into the same dictionary, encodes every entry as a multipart/form-data body, posts it and reads
 * the reply as UTF-8. Nothing in this class clears the dictionary, so fields stay for later calls
 * on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.CommonUtil;
using System.Net;
using System.IO;

namespace Renrafen.ToolBox.Business.Service.BaseData
{
    /// <summary>
    /// 现在的操作平台数据交互
    /// </summary>
    public class BaseRequestForNewSop
    {
        /// <summary>
        /// 域名
        /// </summary>
        public String DomainName { get; set; }

        /// <summary>
        /// Maps field name to value, and a key added twice keeps its last value. AddStringParm and
        /// RetriveParamInURL fill it, and GetMultipartData reads it.
        /// </summary>
        protected System.Collections.Generic.Dictionary<String, String> _dictParm = null;

        /// <summary>
        /// Used as the multipart boundary both in the Content-Type header and around each field in
        /// the body; the two must match for the body to be split into fields.
        /// </summary>
        private const String SEPARATOR = "&";

        private String _requestPath = "BASEDATA";
        /// <summary>
        /// 获取或设置接口地址
        /// </summary>
        public String RequestPath 
        { 
            get { return _requestPath; }
            set { _requestPath = value; }
        }

        #region 方法
        public BaseRequestForNewSop(String domainName)
        {
            DomainName = domainName;
            _dictParm = new Dictionary<String, String>();
        }

        /// <summary>
        /// 获取请求Url
        /// </summary>
        /// <returns>请求Url</returns>
        protected virtual String GetRequestUrl()
        {
            // Throws ArgumentNullException when no domain is set, before any network call is made.
            if (String.IsNullOrEmpty(DomainName))
            {
                throw new System.ArgumentNullException("DomainName", "域名不能为空");
            }

            if (!String.IsNullOrEmpty(RequestPath))
            {
                // Trimming both sides of the joint avoids a doubled or missing slash: a domain
                // 'x/' and a path '/BASEDATA' give 'x/BASEDATA'. An empty path returns the domain
                // unchanged.
                return DomainName.TrimEnd(new char[] { '/' }) + "/" + RequestPath.TrimStart(new char[] { '/' });
            }
            else
            {
                return DomainName; 
            }
        }

        /// <summary>
        /// Posts the queued fields to strUrl and hands back the reply text through responseStr. The
        /// return value is empty on success. On any failure it holds the exception message and
        /// responseStr stays empty; this includes a non-success HTTP status, which GetResponse
        /// raises as a WebException.
        /// </summary>
        protected String Invoke(String strUrl, out String responseStr)
        {
            responseStr = String.Empty;

            String status = String.Empty;

            HttpWebResponse response = null;
            StreamReader reader = null;
            Stream stream = null;
            HttpWebRequest Request = null;

            try
            {
                Request = (HttpWebRequest)WebRequest.Create(strUrl);

                Request.Method = "POST";
                // With Expect: 100-continue turned off, the body is sent with the headers instead
                // of waiting for an interim reply.
                Request.ServicePoint.Expect100Continue = false;
                Request.UserAgent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.1 (KHTML, like Gecko) Chrome/21.0.1180.89 Safari/537.1";
                // Without keep-alive, the connection is closed after this single request.
                Request.KeepAlive = false;

                byte[] bPostDataByte = null;

                // Query pairs from the URL are added after the caller's fields, so a key present
                // in both ends up with the URL's value.
                RetriveParamInURL(strUrl);
                //组织请求参数
                bPostDataByte = GetMultipartData(_dictParm, SEPARATOR);

                Request.ContentType = @"multipart/form-data; boundary=" + SEPARATOR;
                Request.ContentLength = bPostDataByte.Length;
                stream = Request.GetRequestStream();
                stream.Write(bPostDataByte, 0, bPostDataByte.Length);
                stream.Close();
                stream.Dispose();

                response = (HttpWebResponse)Request.GetResponse();

                stream = response.GetResponseStream();

                System.Text.Encoding encode = System.Text.Encoding.GetEncoding("UTF-8"); // 解码头
                reader = new System.IO.StreamReader(stream, encode);
                responseStr = reader.ReadToEnd();
            }
            catch (System.Exception ex)
            {
                status = ex.Message;

                // Logging is wrapped so that a failure while writing the log cannot replace the
                // original error message held in status.
                try
                {
                    Log.WriteLog("访问接口失败(" + strUrl + ")，", ex);
                }
                catch
                { }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (response != null)
                {
                    response.Close();
                }

                if (Request != null)
                {
                    Request.Abort();
                }
            }

            return status;
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public void AddStringParm(String key, String value)
        {
            // Keys and values are trimmed and a null value is stored as empty. A null, empty or
            // all-space key is dropped. Example: key ' TableName ' with value null is stored as
            // 'TableName' → ''.
            String strKey = String.IsNullOrEmpty(key) ? String.Empty : key.Trim();
            String strValue = String.IsNullOrEmpty(value) ? String.Empty : value.Trim();

            if (String.IsNullOrEmpty(strKey))
            {
                return;
            }

            _dictParm[strKey] = strValue;
        }

        /// <summary>
        /// Copies name=value pairs from the URL's query string into the field dictionary. For
        /// 'p?a=1&amp;b&amp;c=x=y' it adds a='1' and c='x=y', and skips 'b' because it has no '='.
        /// Values are not URL-decoded, and a '?' at position 0 counts as no query.
        /// </summary>
        private void RetriveParamInURL(String strUrl)
        {
            
            //从输入参数的url里面提取参数
            string strSrcURLTemp = string.Empty;

            if (strUrl.IndexOf('?') > 0)
            {
                strSrcURLTemp = strUrl.Substring(strUrl.IndexOf('?'));
            }
            else
            {
                return ;
            }

            strSrcURLTemp = strSrcURLTemp.Substring(1);

            char[] charsDivide = { '&' };

            string[] arrKeyValue_Prama = strSrcURLTemp.Split(charsDivide, Int32.MaxValue);

            foreach (string strKeyValue_Prama in arrKeyValue_Prama)
            {
                string strKey_Prama = string.Empty;
                string strValue_Prama = string.Empty;

                if (strKeyValue_Prama.IndexOf('=') >= 0)
                {
                    strKey_Prama = strKeyValue_Prama.Substring(0, strKeyValue_Prama.IndexOf('='));
                    // The value starts at the first '=' and the leading '=' is removed below, so
                    // any later '=' signs stay in the value.
                    strValue_Prama = strKeyValue_Prama.Substring(strKeyValue_Prama.IndexOf('='));
                }
                else
                {
                    continue;
                }

                if (0 < strValue_Prama.Length)
                {
                    strValue_Prama = strValue_Prama.Substring(1);
                }

                AddStringParm(strKey_Prama, strValue_Prama);
            }
        }

        /// <summary>
        /// 用于发送文件的请求报文体, 组织请求 body 数据
        /// </summary>
        /// <param name="dictField"></param>
        /// <param name="boundary"></param>
        /// <returns></returns>
        private byte[] GetMultipartData(Dictionary<String, String> dictField, String boundary)
        {
            String lineSep = "\r\n";
            UTF8Encoding encoding = new UTF8Encoding();
            String param_field_encoding = "utf-8";

            //写入字段
            StringBuilder strBuf = new StringBuilder();
            // Each entry becomes one part: a boundary line, a Content-Disposition header naming
            // the key, a text/plain utf-8 Content-Type, a blank line, then the value and CRLF.
            // Entries with an empty key are skipped.
            foreach (KeyValuePair<String, String> kvp in dictField)
            {
                if (String.IsNullOrEmpty(kvp.Key))
                {
                    continue;
                }

                strBuf.Append("--" + boundary);
                strBuf.Append(lineSep);
                strBuf.Append("Content-Disposition: form-data; name=\"" + kvp.Key + "\"");
                strBuf.Append(lineSep);
                strBuf.Append("Content-Type: text/plain; charset=" + param_field_encoding);
                strBuf.Append(lineSep + lineSep);
                strBuf.Append(kvp.Value);
                strBuf.Append(lineSep);
            }

            // The closing boundary is always written, so an empty dictionary produces a body of
            // only this line.
            strBuf.Append("--" + boundary + "--" + lineSep);

            return encoding.GetBytes(strBuf.ToString());
        }
        #endregion
    }
}
