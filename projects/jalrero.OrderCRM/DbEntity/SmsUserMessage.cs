using RenrafenCommonUtil.Data.FieldAttribute;
using System.Web;
using RenrafenCommonUtil.Web;
using RenrafenCommonUtil.Data;
using RenrafenCommonUtil;
using RenrafenCommonUtil.Enum;

namespace jalrero.OrderCRM.DbEntity
{
    /// <summary>
    /// SMS account balance; every count is kept as the text it arrives in, so parse before doing
    /// arithmetic.
    /// </summary>
    public class SmsUserMessage
    {
        /// <summary>
        /// 帐户ID
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// 剩余
        /// </summary>
        public string LeftCount { get; set; }
        /// <summary>
        /// 已发
        /// </summary>
        public string SendCount { get; set; }
        /// <summary>
        /// 服务状态
        /// </summary>
        public string ServiceStatus { get; set; }
        /// <summary>
        /// 总计
        /// </summary>
        public string TotalCount { get; set; }
        /// <summary>
        /// 是否能领取免费短信
        /// </summary>
        public string IsGet { get; set; }
    }
}
