// Validator: no part of this tool holds it; written after the Amazon tool's Validator (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// Validator: the tool's input check that ManageShortTitleView calls (Validator.Numeric); no part of this tool holds it. Written like the other
// order tools' own copies (e.g. jalrero.XPOrderPrint.Common.Validator, part 196), with only the members this tool calls.
using System.Text.RegularExpressions;

namespace jalrero.TalvoVia.Common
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
        /// The pattern comes from the caller and matching ignores case (LogisticNoTool checks a waybill number with its courier's pattern).
        /// </summary>
        public static bool ValidateCustom(string value, string pattern)
        {
            return Regex.IsMatch(value, pattern, RegexOptions.IgnoreCase);
        }
    }
}
