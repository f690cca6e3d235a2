/*
 * Sends API requests to one server URL and turns the replies into typed responses. Each public
 * Execute overload funnels into DoExecute. DoExecute validates the request, then either posts the
 * business fields together with file items, or builds two JSON strings and posts them as the form
 * fields "param" and "public": the business params via BuildeQuery, and the shared call fields.
 * The reply text goes through VJsonParser. The codes 444, 777 or 999 are filled in locally when
 * validation, parsing or the status model fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Web;
using PelleVio.Parser;
using PelleVio.Util;

namespace PelleVio
{
    public class DefaultClient : IClient
    {
        public const String FORMAT_JSON = "json";

        private PelleVio.Util.WebUtils webUtils;

        private string _serverUrl;
        private string _appKey;
        private string _appSecret;
        /// <summary>
        /// Sent with every call as renrafenPassword, either among the upload text fields or inside
        /// the public JSON.
        /// </summary>
        private string _renrafenPassword;
        //定义 http 请求发送类
        private HttpBase _httpBase;

        /// <summary>
        /// Value of the format field in the public JSON; it stays json unless the five-argument
        /// constructor sets another value.
        /// </summary>
        private String _format = FORMAT_JSON;

        public DefaultClient(String serverUrl, String appKey, String appSecret, String renrafenPassword)
        {
            _serverUrl = serverUrl;
            _appKey = appKey;
            _appSecret = appSecret;
            _renrafenPassword = renrafenPassword;
            this.webUtils = new PelleVio.Util.WebUtils();
        }

        public DefaultClient(String serverUrl, String appKey, String appSecret, String renrafenPassword, String format)
            : this(serverUrl, appKey, appSecret, renrafenPassword)
        {
            this._format = format;
        }

        public T Execute<T>(IRequest<T> request) where T : VResponse
        {
            return Execute(request, null);
        }

        public T Execute<T>(IRequest<T> request, String session) where T : VResponse
        {
            return Execute(request, session, DateTime.Now);
        }

        public T Execute<T>(IRequest<T> request, String session, DateTime timestamp) where T : VResponse
        {
            // Passes an empty userId, so for an item-detail request auth_userid becomes the empty
            // JSON string "".
            return DoExecute(request, session, timestamp,"");            
        }

        /// <summary>
        /// Only a VGetItemDetailRequest uses userId; every other request ignores it.
        /// </summary>
        public T ExecuteWithUserId<T>(IRequest<T> request, String session, string userId) where T : VResponse
        {
            return DoExecute(request, session, DateTime.Now,userId);
        }

        private T DoExecute<T>(IRequest<T> request, String session, DateTime timestamp,String userId) where T : VResponse
        {
            String result;

            try
            {
                // A validation failure returns an error response before any network call; the
                // exception is cast to VException to read its error code.
                request.Validate();
            }
            catch (Exception ex)
            {
                return CreateErrorResponse<T>(((VException)ex).ErrorCode, ex.Message);
            }

            String url = string.Empty;
            T response;

            try
            {
                if (request is VDUploadRequest<T>)                
                {
                    VDUploadRequest<T> vdUploadRequest = ((VDUploadRequest<T>)request);
                    IDictionary<string, string> textParams = vdUploadRequest.GetBusinessParams();
                    if (textParams == null)
                    {
                        textParams = new Dictionary<string, string>();
                    }
                    // On the upload path the call fields join the business fields in one
                    // dictionary, so they travel as plain text fields instead of a public JSON.
                    textParams.Add("access_token", session);
                    textParams.Add("method", vdUploadRequest.GetApiName());
                    textParams.Add("renrafenPassword", _renrafenPassword);
                    IDictionary<string, FileItem> fileParams = vdUploadRequest.GetFileParameters();
                    result = this.webUtils.DoPost(this._serverUrl, textParams, fileParams);
                }
                else
                {
                    StringBuilder accessToken = new StringBuilder();                    
                    String businessStr = this.BuildeQuery(request.GetBusinessParams());
                    String methodName = request.GetApiName();
                    String version = request.GetApiVsersion();
                    // Example: method "a.b", a null session and format json give
                    // {"method":"a.b","access_token":"","renrafenPassword":…,"version":…,"format":"json"},
                    // with JsonText quoting and escaping each value.
                    String publicQuery = "{\"method\":" + JsonText(methodName) + ",\"access_token\":" + JsonText(session) + ",\"renrafenPassword\":" + JsonText(_renrafenPassword) + ",\"version\":" + JsonText(version) + ",\"format\":" + JsonText(_format) + "}";
                    if (request is PelleVio.Request.Desc.VGetItemDetailRequest)
                    {                        
                        long numericUserId;
                        // A numeric userId is written bare and anything else is quoted. For
                        // example, "123" gives 123 and "abc" gives "abc".
                        String authUserId = long.TryParse(userId, out numericUserId) ? numericUserId.ToString() : JsonText(userId);
                        publicQuery = "{\"method\":" + JsonText(methodName) + ",\"access_token\":" + JsonText(session) + ",\"renrafenPassword\":" + JsonText(_renrafenPassword) + ",\"version\":" + JsonText(version) + ",\"format\":" + JsonText(_format) + ",\"auth_userid\":"+authUserId+"}";                        
                    }
                    // BuildeQuery URL-encodes each quoted name and value, and this decode turns
                    // the text back into plain JSON before it goes into the form field.
                    businessStr = HttpUtility.UrlDecode(businessStr);
                    IDictionary<string, string> textParams = new Dictionary<string, string>();
                    textParams["param"] = businessStr;
                    textParams["public"] = publicQuery;
                    // The server gets two form fields: param with the business JSON and public
                    // with the call fields.
                    result = this.webUtils.DoPost(this._serverUrl, textParams);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            try
            {
                IParser parser;
                
                    parser = new VJsonParser();
                
                response = parser.Parse<T>(result);
                // 444 marks a reply that parsed but had no status object; the raw reply text is
                // kept in Body.
                if (response.status == null)
                {
                    response.status = new Status();
                    response.status.ErrCode = "444";
                    response.status.ErrMsg = "响应status模型为空";
                    response.Body = result;
                }
            }
            catch (Exception ex)
            {
                // A fresh T has a status only if its own constructor creates one, so the 777 code
                // may not be set; Body then holds the parser's exception message.
                response = System.Activator.CreateInstance<T>();
                if (response.status != null)
                {
                    response.status.ErrCode = "777";
                    response.status.ErrMsg = "解析json文本出错";
                }
                
                response.Body = ex.Message;
            }
            response.ReqUrl = url;
            return response;
        }

        /// <summary>
        /// Builds a failure response without contacting the server. An empty code or the code "0"
        /// is replaced by 999 and the message is prefixed, so the returned code is never empty or
        /// "0".
        /// </summary>
        private T CreateErrorResponse<T>(string errCode, string errMsg) where T : VResponse
        {
            T rsp = System.Activator.CreateInstance<T>();
            rsp.status = new Status();
            if (!string.IsNullOrEmpty(errCode) && errCode != "0")
            {
                rsp.status.ErrCode = errCode;
                rsp.status.ErrMsg = errMsg;
            }
            else
            {
                rsp.status.ErrCode = "999";
                rsp.status.ErrMsg = "未知异常位置：" + errMsg;
            }
            return rsp;
        }

        /// <summary>
        /// Turns the business dictionary into JSON object text. Pairs with an empty name or value
        /// are skipped, and commas go only between kept pairs. A value starting with "[" counts as
        /// ready-made JSON and is copied raw; every other value becomes a JSON string, so numbers
        /// arrive quoted. Example: page_num "2" and imgs ["a"] give {"page_num":"2","imgs":["a"]}
        /// after DoExecute's URL decode.
        /// </summary>
        private string BuildeQuery(IDictionary<string, string> parameters)
        {
            System.Text.StringBuilder query = new System.Text.StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            query.Append("{");
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;

                // 忽略参数名或参数值为空的参数

                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {

                    if (hasParam)
                    {
                        query.Append(",");
                    }

                    if (value.StartsWith("["))//数组
                    {
                        query.Append(string.Format("{0}:{1}", HttpUtility.UrlEncode(JsonText(name)), value));
                    }
                    else {
                        query.Append(string.Format("{0}:{1}", HttpUtility.UrlEncode(JsonText(name)), HttpUtility.UrlEncode(JsonText(value))));
                    }
                    hasParam = true;
                }

            }
            query.Append("}");
            return query.ToString();
        }

        /// <summary>
        /// Renders any value as a quoted, escaped JSON string built from its string form; null
        /// becomes "" because string.Format writes nothing for it.
        /// </summary>
        private static string JsonText(object value)
        {
            return JsonConvert.ToString(string.Format("{0}", value));
        }
    }
}
