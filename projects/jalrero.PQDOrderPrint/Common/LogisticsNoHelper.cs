// LogisticsNoHelper: the next waybill number of a template's or a batch's numbering (the last number plus a step, its digits and prefix kept),
// as the Kuaishou tool's ShipTmpAndLogisticNoView numbers its orders (part 127); no part of this tool holds it.
using System.Text.RegularExpressions;

namespace jalrero.PQDOrderPrint.Common
{
    public static class LogisticsNoHelper
    {
        /// <summary>
        /// 下一个运单号：末尾的数字加 step，位数不足时补零，例如 YT0099 加 1 为 YT0100；没有数字时原样返回
        /// </summary>
        public static string Next(string logisticsNo, int step)
        {
            Match match = Regex.Match(logisticsNo ?? string.Empty, @"^(.*?)(\d+)$");
            if (!match.Success)
            {
                return logisticsNo;
            }
            string digits = match.Groups[2].Value;
            string next = (decimal.Parse(digits) + step).ToString();
            return match.Groups[1].Value + next.PadLeft(digits.Length, '0');
        }
    }
}
