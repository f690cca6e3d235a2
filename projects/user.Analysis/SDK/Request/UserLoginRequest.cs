/*
 * Describes a request that targets UserLogin.ashx on a given domain, carrying the product, user,
 * MAC address, IP address and login time. Each property is tagged with a request field name that
 * matches its own name.
 */
using user.Analysis.Common.Util;


namespace user.Analysis.SDK.Request
{
     public class UserLoginRequest : BaseRequest
     {
        [RequestStringField("AdminName")]
        public string AdminName { get; set; }
        [RequestStringField("AdminPwd")]
        public string AdminPwd { get; set; }
        [RequestStringField("ProductCode")]
        public string ProductCode { get; set; }
        [RequestStringField("ProductName")]
        public string ProductName { get; set; }
        [RequestStringField("UserName")]
        public string UserName { get; set; }
        [RequestStringField("UserMac")]
        public string UserMac { get; set; }
        [RequestStringField("UserIP")]
        public string UserIP { get; set; }
        /// <summary>
        /// The login time is a string, so the caller chooses its format.
        /// </summary>
        [RequestStringField("LoginTime")]
        public string LoginTime { get; set; }

        public UserLoginRequest(string domainName) : base(domainName)
        {
            this.RequestPath = "UserLogin.ashx";
        }
     }
}
