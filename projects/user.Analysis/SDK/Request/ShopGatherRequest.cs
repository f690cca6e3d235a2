/*
 * Describes a request that targets ShopGather.ashx on a given domain, carrying a shop's account,
 * name, type, site, level and sort values. Each property is tagged with a request field name that
 * matches its own name.
 */
using user.Analysis.Common.Util;

namespace user.Analysis.SDK.Request
{
    public class ShopGatherRequest : BaseRequest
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
        [RequestStringField("ShopAccount")]
        public string ShopAccount { get; set; }
        [RequestStringField("ShopName")]
        public string ShopName { get; set; }
        [RequestStringField("ShopType")]
        public string ShopType { get; set; }
        [RequestStringField("WebCode")]
        public string WebCode { get; set; }
        [RequestStringField("WebName")]
        public string WebName { get; set; }
        /// <summary>
        /// Level and sort are plain strings, so the caller decides how numbers or codes are
        /// written.
        /// </summary>
        [RequestStringField("ShopLevel")]
        public string ShopLevel { get; set; }
        [RequestStringField("ShopSort")]
        public string ShopSort { get; set; }

        /// <summary>
        /// The base constructor runs first, so the ShopGather.ashx path assigned here replaces any
        /// path the base sets.
        /// </summary>
        public ShopGatherRequest(string domainName)
            : base(domainName)
        {
            this.RequestPath = "ShopGather.ashx";
        }
    }
}
