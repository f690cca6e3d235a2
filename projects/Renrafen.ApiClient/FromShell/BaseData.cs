// Client of the vendor's base-data server (base data, properties, error log), written from the shell's callers; no such server is rebuilt.
using System;
using System.Collections.Generic;
using Renrafen.ApiClient.Response;
using Renrafen.ApiClient.Response.ErrorInfo;

namespace Renrafen.ApiClient.Request
{
    /// <summary>
    /// 取某时间之后更新的基础数据；T 为应答类型
    /// Fetches the rows of one base-data list changed since StartTime from {domain}/{RequestPath}.
    /// </summary>
    public abstract class BaseGetUpdateRequest<T> where T : BaseResponse
    {
        protected BaseGetUpdateRequest(string domainName)
        {
            this.DomainName = domainName;
        }

        public string DomainName { get; set; }

        /// <summary>
        /// 是否要求服务器压缩
        /// </summary>
        public bool IsGZip { get; set; }

        public string Sequence { get; set; }

        public DateTime StartTime { get; set; }

        /// <summary>
        /// 接口路径
        /// </summary>
        protected abstract string RequestPath { get; }

        public T GetResponse()
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["Sequence"] = this.Sequence;
            parms["StartTime"] = ApiInvoker.ToTimeString(this.StartTime);
            parms["IsGZip"] = this.IsGZip ? "1" : "0";
            return ApiInvoker.Invoke<T>(this.DomainName, this.RequestPath, parms);
        }
    }
}

namespace Renrafen.ApiClient.Response
{
    /// <summary>
    /// 基础数据应答：数据条目和服务器的最后更新时间
    /// </summary>
    public class BaseGetResponse<T> : BaseResponse where T : BaseDTO
    {
        public List<T> NodeList { get; set; }

        public string LastUpdateTime { get; set; }
    }
}

namespace Renrafen.ApiClient.NetShop
{
    /// <summary>
    /// 网店基础数据和属性：应答为 XML 文本，出错时为 "error:" 加错误信息
    /// Base data and product properties. The answer is the server's XML text, or "error:" and the
    /// message when the call fails.
    /// </summary>
    public static class NetShopService
    {
        public static string UpdateBaseData(string sequence, DateTime startTime, string tableName)
        {
            return Call("NetShop/UpdateBaseData", sequence, startTime, "TableName", tableName);
        }

        public static string DownloadPropertyDefValueBySysSortId(string sequence, int sysSortId)
        {
            return Call("NetShop/DownloadPropertyDefValue", sequence, null, "SysSortId", sysSortId.ToString());
        }

        public static string UpdatePropertyDefValueBySysSortId(string sequence, DateTime lastUpdateTime, int sysSortId)
        {
            return Call("NetShop/UpdatePropertyDefValue", sequence, lastUpdateTime, "SysSortId", sysSortId.ToString());
        }

        public static string DownloadPropertyBySysSortId(string sequence, int sysSortId)
        {
            return Call("NetShop/DownloadProperty", sequence, null, "SysSortId", sysSortId.ToString());
        }

        public static string UpdatePropertyBySysSortId(string sequence, DateTime lastUpdateTime, int sysSortId)
        {
            return Call("NetShop/UpdateProperty", sequence, lastUpdateTime, "SysSortId", sysSortId.ToString());
        }

        private static string Call(string path, string sequence, DateTime? startTime, string key, string value)
        {
            try
            {
                Dictionary<string, string> parms = new Dictionary<string, string>();
                parms["Sequence"] = sequence;
                if (startTime.HasValue)
                {
                    parms["StartTime"] = ApiInvoker.ToTimeString(startTime.Value);
                }
                parms[key] = value;
                return ApiInvoker.Post(ApiInvoker.GetUrl(ApiInvoker.UserServiceDomain, path), parms);
            }
            catch (Exception ex)
            {
                return ApiInvoker.ErrorPrefix + ex.Message;
            }
        }
    }
}

namespace Renrafen.ApiClient.Request.ErrorInfo
{
    /// <summary>
    /// 上传客户端的错误信息
    /// </summary>
    public class AddUserErrorLogRequest
    {
        private string _domainName;

        public AddUserErrorLogRequest(string domainName)
        {
            _domainName = domainName;
        }

        public string ErrorInfo { get; set; }

        public DateTime ErrorTime { get; set; }

        public string Sequence { get; set; }

        public AddUserErrorLogResponse GetResponse()
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["ErrorInfo"] = this.ErrorInfo;
            parms["ErrorTime"] = ApiInvoker.ToTimeString(this.ErrorTime);
            parms["Sequence"] = this.Sequence;
            return ApiInvoker.Invoke<AddUserErrorLogResponse>(_domainName, "UserService/AddUserErrorLog", parms);
        }
    }
}

namespace Renrafen.ApiClient.Response.ErrorInfo
{
    /// <summary>
    /// 上传错误信息的应答
    /// </summary>
    public class AddUserErrorLogResponse : BaseResponse
    {
    }
}
