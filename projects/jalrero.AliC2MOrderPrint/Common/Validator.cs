// Validator: this tool's copy of the Pinduoduo tool's common class of the same name, which LogisticNoTool calls; no part of this tool holds it.
using System.Text.RegularExpressions;

namespace jalrero.AliC2MOrderPrint.Common
{
    public class Validator
    {
        /// <summary>
        /// 数字和小数点（"1.5" 通过，"1." 和 ".5" 不通过）
        /// </summary>
        public static bool Numeric(string value)
        {
            return Regex.IsMatch(value, @"^\d+(?:\.\d+){0,1}$");
        }

        /// <summary>
        /// 按快递公司的单号规则（正则）校验
        /// </summary>
        public static bool ValidateCustom(string value, string pattern)
        {
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
    }
}
