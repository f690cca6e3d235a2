// Client of the vendor's sign-in server, written from the shell's callers; stubs/SignInServer stands in for the server.
using System.Collections.Generic;
using Renrafen.ApiClient.Response.Login;

namespace Renrafen.ApiClient.Request.Login
{
    /// <summary>
    /// 登录请求：用户名、密码（MD5）、用户类型；成功时得到会话序号 Sequence
    /// Sign-in request. UserName and Password (callers send its MD5) go to {domain}/Login.
    /// </summary>
    public class LoginRequest
    {
        private string _domainName;

        public LoginRequest(string domainName)
        {
            _domainName = domainName;
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public int UserType { get; set; }

        public LoginResponse GetResponse()
        {
            Dictionary<string, string> parms = new Dictionary<string, string>();
            parms["UserName"] = this.UserName;
            parms["Password"] = this.Password;
            parms["UserType"] = this.UserType.ToString();
            try
            {
                string text = ApiInvoker.Post(ApiInvoker.GetUrl(_domainName, "Login"), parms);
                if (text.StartsWith(ApiInvoker.ErrorPrefix))
                {
                    return LoginResponse.Error(text.Substring(ApiInvoker.ErrorPrefix.Length));
                }
                return Newtonsoft.Json.JsonConvert.DeserializeObject<LoginResponse>(text) ?? LoginResponse.Error("服务器没有返回数据");
            }
            catch (System.Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("登录失败", ex);
                return LoginResponse.Error(ex.Message);
            }
        }
    }
}

namespace Renrafen.ApiClient.Response.Login
{
    /// <summary>
    /// 登录应答；ErrorCode 0 为成功
    /// </summary>
    public class LoginResponse
    {
        public bool IsError { get; set; }

        public int ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public string SubErrorCode { get; set; }

        public string SubErrorMessage { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public bool IsOk
        {
            get { return !IsError; }
        }

        public string UserName { get; set; }

        public string RealName { get; set; }

        public int UserLevel { get; set; }

        public System.DateTime UsefulLife { get; set; }

        /// <summary>
        /// 会话序号，调用用户服务时带上
        /// </summary>
        public string Sequence { get; set; }

        public string Key { get; set; }

        public string IV { get; set; }

        public string YpAppKey { get; set; }

        public string YpAppSecret { get; set; }

        internal static LoginResponse Error(string message)
        {
            LoginResponse response = new LoginResponse();
            response.IsError = true;
            response.ErrorCode = 1;
            response.ErrorMessage = message;
            return response;
        }
    }
}
