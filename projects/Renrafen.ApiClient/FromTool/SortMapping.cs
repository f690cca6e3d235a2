using System;
using System.Collections.Specialized;
using System.Net;
using System.Text;
using Newtonsoft.Json;

namespace Renrafen.ApiClient.Response.SortMapping
{
    /// <summary>
    /// 预售类目上传的返回结果（IRenrafenData.UploadUserSortRel）
    /// </summary>
    public class UserSortRelUploadResponse
    {
        /// <summary>错误码，成功时为空</summary>
        public string ErrorCode { get; set; }

        /// <summary>错误信息</summary>
        public string ErrorMessage { get; set; }
    }
}

namespace Renrafen.ApiClient.Request.SortMapping
{
    using Renrafen.ApiClient.Response.SortMapping;

    /// <summary>
    /// 预售类目上传请求：把两个类目标识和用户序号以表单提交到服务地址（取自设置 AppConfig/Domain/Login）
    /// </summary>
    public class UserSortRelUploadRequest
    {
        private readonly string _serverUrl;

        /// <summary>构造</summary>
        /// <param name="serverUrl">服务地址</param>
        public UserSortRelUploadRequest(string serverUrl)
        {
            _serverUrl = serverUrl;
        }

        /// <summary>非标类目标识</summary>
        public string SortId1 { get; set; }

        /// <summary>目标类目标识</summary>
        public string SortId2 { get; set; }

        /// <summary>用户序号</summary>
        public string Sequence { get; set; }

        /// <summary>提交请求并取得结果；服务不可达时返回带错误信息的结果</summary>
        public UserSortRelUploadResponse GetResponse()
        {
            try
            {
                using (var wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    var form = new NameValueCollection
                    {
                        { "sortId1", this.SortId1 ?? string.Empty },
                        { "sortId2", this.SortId2 ?? string.Empty },
                        { "sequence", this.Sequence ?? string.Empty },
                    };
                    string text = Encoding.UTF8.GetString(wc.UploadValues(_serverUrl, form));
                    return JsonConvert.DeserializeObject<UserSortRelUploadResponse>(text) ?? new UserSortRelUploadResponse();
                }
            }
            catch (Exception ex)
            {
                return new UserSortRelUploadResponse { ErrorCode = "01", ErrorMessage = ex.Message };
            }
        }
    }
}
