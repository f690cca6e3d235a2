// Types of Jalrero.OrderCommon.Common that the express reconciliation (SubPlatformModule, 117) uses and no part holds, written from its callers.
using System.Text.RegularExpressions;

namespace Jalrero.OrderCommon.Common
{
    /// <summary>
    /// 订单状态（bill_order.state）：已发货待收货、交易成功，与 SubPlatformModule 的 OrderStateEnum 同值
    /// </summary>
    public enum OrderState
    {
        Received = 2,
        Success = 3
    }

    /// <summary>
    /// 输入校验
    /// </summary>
    public class Validator
    {
        /// <summary>
        /// 正整数（不以0开头）
        /// </summary>
        public static bool PositiveInteger(string value)
        {
            return Regex.IsMatch(value, @"^[1-9][0-9]*$");
        }

        /// <summary>
        /// 整数或最多两位小数
        /// </summary>
        public static bool Float(string value)
        {
            return Regex.IsMatch(value, @"^(0|[1-9][0-9]*)(\.[0-9]{1,2})?$");
        }
    }
}
