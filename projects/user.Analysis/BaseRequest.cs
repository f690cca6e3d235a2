namespace user.Analysis.SDK
{
    /// <summary>
    /// 上报请求的基类：服务器域名、处理页路径，以及标有 RequestStringField 的字段。
    /// </summary>
    public abstract class BaseRequest
    {
        protected BaseRequest(string domainName)
        {
            this.DomainName = domainName;
        }

        /// <summary>
        /// 服务器域名（或地址）
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// 处理页的相对路径，如 UserLogin.ashx
        /// </summary>
        public string RequestPath { get; set; }
    }
}

namespace user.Analysis.Common.Model
{
    using System.Xml.Serialization;

    /// <summary>
    /// 上报响应的基类：出错时带错误码与说明。
    /// </summary>
    public abstract class BaseResponse
    {
        protected BaseResponse()
        {
        }

        protected BaseResponse(string errorCode, string errorMessage)
        {
            this.ErrorCode = errorCode;
            this.ErrorMessage = errorMessage;
        }

        [XmlElement("ErrorCode")]
        public string ErrorCode { get; set; }

        [XmlElement("ErrorMessage")]
        public string ErrorMessage { get; set; }
    }
}
