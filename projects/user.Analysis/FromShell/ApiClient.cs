// Client of the vendor's usage-statistics server (logins, shops, function use), written from the shell's callers; stubs/SignInServer stands in for the server.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using user.Analysis.Common.Model;
using user.Analysis.Common.Util;
using user.Analysis.SDK.Request;
using user.Analysis.SDK.Response;

namespace user.Analysis.SDK
{
    /// <summary>
    /// 使用统计：上报登录、网店、功能使用。请求以表单 POST 到 Domain/处理页，应答为 XML
    /// Reports to the usage-statistics server: each request's RequestStringField members are
    /// posted as a form to Domain + RequestPath and the XML answer is read into the response.
    /// With catchException set, a failed call comes back as a response carrying the error.
    /// </summary>
    public static class ApiClient
    {
        /// <summary>
        /// 统计服务器地址
        /// </summary>
        public static string Domain { get; set; }

        public static UserLoginResponse UploadUserLogin(string adminName, string adminPwd, string productCode, string productName,
            string userName, string userIp, string userMac, DateTime loginTime)
        {
            UserLoginRequest request = new UserLoginRequest(Domain);
            request.AdminName = adminName;
            request.AdminPwd = adminPwd;
            request.ProductCode = productCode;
            request.ProductName = productName;
            request.UserName = userName;
            request.UserIP = userIp;
            request.UserMac = userMac;
            request.LoginTime = loginTime.ToString("yyyy-MM-dd HH:mm:ss");
            UserLoginResponse response;
            Execute(request, true, out response);
            return response;
        }

        public static void UploadShop(string adminName, string adminPwd, int loginId, string shopAccount, string shopLevel, string shopName,
            string shopSort, string shopType, string webCode, string webName, bool catchException, out ShopGatherResponse response)
        {
            ShopGatherRequest request = new ShopGatherRequest(Domain);
            request.AdminName = adminName;
            request.AdminPwd = adminPwd;
            request.LoginId = loginId.ToString();
            request.ShopAccount = shopAccount;
            request.ShopLevel = shopLevel;
            request.ShopName = shopName;
            request.ShopSort = shopSort;
            request.ShopType = shopType;
            request.WebCode = webCode;
            request.WebName = webName;
            Execute(request, catchException, out response);
        }

        public static void UploadFunUse(string adminName, string adminPwd, int loginId, string funCode, string funName, int isSuccess,
            string useType, DateTime useTime, bool catchException, out FunUseResponse response)
        {
            FunUseRequest request = new FunUseRequest(Domain);
            request.AdminName = adminName;
            request.AdminPwd = adminPwd;
            request.LoginId = loginId.ToString();
            request.FunCode = funCode;
            request.FunName = funName;
            request.IsSuccess = isSuccess.ToString();
            request.UseType = useType;
            request.UseTime = useTime.ToString("yyyy-MM-dd HH:mm:ss");
            Execute(request, catchException, out response);
        }

        public static void UploadFunDataNum(string adminName, string adminPwd, int loginId, string funCode, string funName,
            int totalCount, int sucCount, int failCount, DateTime useTime, bool catchException, out FunDataNumResponse response)
        {
            FunDataNumRequest request = new FunDataNumRequest(Domain);
            request.AdminName = adminName;
            request.AdminPwd = adminPwd;
            request.LoginId = loginId.ToString();
            request.FunCode = funCode;
            request.FunName = funName;
            request.TotalCount = totalCount.ToString();
            request.SucCount = sucCount.ToString();
            request.FailCount = failCount.ToString();
            request.UseTime = useTime.ToString("yyyy-MM-dd HH:mm:ss");
            Execute(request, catchException, out response);
        }

        public static void UploadFaultReason(string adminName, string adminPwd, int loginId, string faultReason, string shopAccount, string shopName,
            string funName, string funCode, string webCode, string webName, bool catchException, out FaultReasonResponse response)
        {
            FaultReasonRequest request = new FaultReasonRequest(Domain);
            request.AdminName = adminName;
            request.AdminPwd = adminPwd;
            request.LoginId = loginId.ToString();
            request.FaultReason = faultReason;
            request.ShopAccount = shopAccount;
            request.ShopName = shopName;
            request.FunName = funName;
            request.FunCode = funCode;
            request.WebCode = webCode;
            request.WebName = webName;
            Execute(request, catchException, out response);
        }

        private static void Execute<T>(BaseRequest request, bool catchException, out T response) where T : BaseResponse, new()
        {
            try
            {
                if (string.IsNullOrEmpty(request.DomainName))
                {
                    throw new InvalidOperationException("没有配置统计服务器地址");
                }
                string url = request.DomainName.TrimEnd('/') + "/" + request.RequestPath;
                string text;
                using (WebClient wc = new WebClient())
                {
                    wc.Encoding = Encoding.UTF8;
                    text = Encoding.UTF8.GetString(wc.UploadValues(url, "POST", ToForm(request)));
                }
                using (StringReader reader = new StringReader(text))
                {
                    response = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                if (!catchException)
                {
                    throw;
                }
                response = new T();
                response.ErrorCode = "1";
                response.ErrorMessage = ex.Message;
            }
        }

        /// <summary>
        /// 请求中标有 RequestStringField 的成员作为表单字段
        /// </summary>
        private static NameValueCollection ToForm(BaseRequest request)
        {
            NameValueCollection form = new NameValueCollection();
            foreach (PropertyInfo prop in request.GetType().GetProperties())
            {
                RequestStringFieldAttribute field = (RequestStringFieldAttribute)Attribute.GetCustomAttribute(prop, typeof(RequestStringFieldAttribute));
                if (field != null)
                {
                    form.Add(field.FieldName, Convert.ToString(prop.GetValue(request, null)));
                }
            }
            return form;
        }
    }
}

namespace user.Analysis.SDK.Request
{
    /// <summary>
    /// 上报一次功能使用
    /// </summary>
    public class FunUseRequest : BaseRequest
    {
        [RequestStringField("AdminName")]
        public string AdminName { get; set; }
        [RequestStringField("AdminPwd")]
        public string AdminPwd { get; set; }
        [RequestStringField("LoginId")]
        public string LoginId { get; set; }
        [RequestStringField("FunCode")]
        public string FunCode { get; set; }
        [RequestStringField("FunName")]
        public string FunName { get; set; }
        [RequestStringField("IsSuccess")]
        public string IsSuccess { get; set; }
        [RequestStringField("UseType")]
        public string UseType { get; set; }
        [RequestStringField("UseTime")]
        public string UseTime { get; set; }

        public FunUseRequest(string domainName) : base(domainName)
        {
            this.RequestPath = "FunUse.ashx";
        }
    }

    /// <summary>
    /// 上报一次失败原因
    /// </summary>
    public class FaultReasonRequest : BaseRequest
    {
        [RequestStringField("AdminName")]
        public string AdminName { get; set; }
        [RequestStringField("AdminPwd")]
        public string AdminPwd { get; set; }
        [RequestStringField("LoginId")]
        public string LoginId { get; set; }
        [RequestStringField("FaultReason")]
        public string FaultReason { get; set; }
        [RequestStringField("ShopAccount")]
        public string ShopAccount { get; set; }
        [RequestStringField("ShopName")]
        public string ShopName { get; set; }
        [RequestStringField("FunName")]
        public string FunName { get; set; }
        [RequestStringField("FunCode")]
        public string FunCode { get; set; }
        [RequestStringField("WebCode")]
        public string WebCode { get; set; }
        [RequestStringField("WebName")]
        public string WebName { get; set; }

        public FaultReasonRequest(string domainName) : base(domainName)
        {
            this.RequestPath = "FaultReason.ashx";
        }
    }
}

namespace user.Analysis.SDK.Response
{
    /// <summary>
    /// 上报登录的应答：登录号
    /// </summary>
    public class UserLoginResponse : BaseResponse
    {
        [XmlElement("LoginId")]
        public int LoginId { get; set; }

        /// <summary>
        /// 出错（有错误码）
        /// </summary>
        [XmlIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(this.ErrorCode) && this.ErrorCode != "0"; }
        }
    }

    /// <summary>
    /// 上报网店的应答
    /// </summary>
    public class ShopGatherResponse : BaseResponse
    {
        [XmlElement("ShopId")]
        public int ShopId { get; set; }
    }

    /// <summary>
    /// 上报功能使用数量的应答
    /// </summary>
    public class FunDataNumResponse : BaseResponse
    {
        [XmlElement("FunDataNumId")]
        public int FunDataNumId { get; set; }
    }
}
