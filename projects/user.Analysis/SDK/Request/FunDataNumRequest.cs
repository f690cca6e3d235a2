/*
 * Describes a request that targets FunDataNum.ashx on a given domain, carrying usage counts for
 * one function. Each property is tagged with a request field name that matches its own name.
 */
using user.Analysis.Common.Util;


namespace user.Analysis.SDK.Request
{
     public class FunDataNumRequest : BaseRequest
     {
        [RequestStringField("AdminName")]
        public string AdminName { get; set; }
        [RequestStringField("AdminPwd")]
        public string AdminPwd { get; set; }
        [RequestStringField("LoginId")]
        public string LoginId { get; set; }
        [RequestStringField("ProductCode")]
        public string ProductCode { get; set; }
        [RequestStringField("UserName")]
        public string UserName { get; set; }
        [RequestStringField("FunName")]
        public string FunName { get; set; }
        [RequestStringField("FunCode")]
        public string FunCode { get; set; }
        /// <summary>
        /// The counts and the use time are strings, so the caller must format the numbers before
        /// setting them.
        /// </summary>
        [RequestStringField("TotalCount")]
        public string TotalCount { get; set; }
        [RequestStringField("SucCount")]
        public string SucCount { get; set; }
        [RequestStringField("FailCount")]
        public string FailCount { get; set; }
        [RequestStringField("UseTime")]
        public string UseTime { get; set; }

        /// <summary>
        /// The base constructor runs first, so the path set here replaces any path the base
        /// assigns.
        /// </summary>
        public FunDataNumRequest(string domainName) : base(domainName)
        {
            this.RequestPath = "FunDataNum.ashx";
        }
    }
}
