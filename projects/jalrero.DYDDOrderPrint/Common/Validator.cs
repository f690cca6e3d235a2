// Validator: the check of a hand-entered waybill number against its courier's rule, which LogisticNoTool calls; no part of this tool holds it
// (written like the Taobao tool's copy, projects/jalrero.OrderPrint/Common, with only the member this tool calls).
using System.Text.RegularExpressions;

namespace jalrero.DYDDOrderPrint.Common
{
    public class Validator
    {
        /// <summary>
        /// 按快递公司的单号规则（正则）校验
        /// </summary>
        public static bool ValidateCustom(string value, string pattern)
        {
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
    }
}
