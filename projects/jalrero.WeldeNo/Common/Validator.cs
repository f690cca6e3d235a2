// Validator: the tool's input check that ManageShortTitleView calls (Validator.Numeric) and LogisticNoTool (ValidateCustom); no part of this tool holds it. Written like the other (copied from projects/jalrero.OrderPrint/Common/Validator.cs and fitted to this tool)
// order tools' own copies (e.g. jalrero.XPOrderPrint.Common.Validator, part 196), with only the member this tool calls.
using System.Text.RegularExpressions;

namespace jalrero.WeldeNo.Common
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
        /// 按给出的正则检查（忽略大小写；LogisticNoTool 检查手输的运单号）
        /// </summary>
        public static bool ValidateCustom(string value, string pattern)
        {
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
    }
}
