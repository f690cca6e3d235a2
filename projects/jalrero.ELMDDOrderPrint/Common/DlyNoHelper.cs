/*
 * Steps shipping numbers of several formats forward or backward and rebuilds their check
 * characters. The EMS routines change the eight characters after a two-character prefix and
 * recompute index 10 with CalcEMSLastNum. The SF routines chain single steps through
 * GetSFWorkNoNext or GetPrievWorkNoPrev, with n5 supplying the backward check digit. The ZJS
 * routines chain ZJSNext or ZJSPrev. Failures come back as an empty string, or in some paths as
 * exceptions thrown to the caller.
 */
using System;
using System.Collections;

namespace jalrero.ELMDDOrderPrint.Common
{
    public class DlyNoHelper
    {
        //计算EMS机码位
        private static string CalcEMSLastNum(string no)
        {
            // Weights the values Convert.ToInt32 returns for the characters at indexes 2 to 9 by
            // 8, 6, 4, 2, 3, 5, 9, 7, then takes 11 minus the sum modulo 11. A remainder of 1
            // gives 10, mapped to 0, and a remainder of 0 gives 11, mapped to 5, so the result is
            // one digit. Other indexes are ignored, so callers may pass a string that still holds
            // the old check character.
            int num = Convert.ToInt32(no[2]) * 8;
            num += Convert.ToInt32(no[3]) * 6;
            num += Convert.ToInt32(no[4]) * 4;
            num += Convert.ToInt32(no[5]) * 2;
            num += Convert.ToInt32(no[6]) * 3;
            num += Convert.ToInt32(no[7]) * 5;
            num += Convert.ToInt32(no[8]) * 9;
            num += Convert.ToInt32(no[9]) * 7;
            num = 11 - num % 11;
            switch (num)
            {
                case 10: num = 0; break;
                case 11: num = 5; break;
            }
            return num.ToString();
        }
        /// <summary>
        /// 修改EMS单号
        /// </summary>
        /// <param name="no">运单号</param>
        /// <param name="step">增减步长</param>
        /// <returns>EMS单号</returns>
        public static string EMSAdd(string no, int step)
        {
            // A zero step returns the input without checking it or recomputing its check
            // character.
            if (step == 0)
                return no;
            // The serial is the eight characters from index 2. Unparsable text makes int.Parse
            // throw, and a result outside 0 to 99999999 returns an empty string instead of
            // wrapping.
            int logisticsNo = int.Parse(no.Substring(2, 8)) + step;
            if (logisticsNo < 0 || logisticsNo > 99999999)
                return "";
            string logisticsNoString = TextHelper.MakeFixNumberString(logisticsNo, 8);
            string tempString = no.Substring(0, 2) + logisticsNoString + no.Substring(10);
            // Keeps the first two characters and everything from index 11 on, and replaces only
            // the serial and the check character at index 10.
            return no.Substring(0, 2) + logisticsNoString + CalcEMSLastNum(tempString) + no.Substring(11);
        }
        /// <summary>
        /// 获取EMS物流单号的下一单号
        /// </summary>
        /// <param name="no">物流单号</param>
        /// <returns>下一单号</returns>
        public static string EMSNext(string no)
        {
            int logisticsNo = int.Parse(no.Substring(2, 8));
            // At 99999999 the serial is not advanced, so only the check character is recomputed.
            if (logisticsNo < 99999999) logisticsNo++;
            string logisticsNoString = TextHelper.MakeFixNumberString(logisticsNo, 8);
            string tempString = no.Substring(0, 2) + logisticsNoString + no.Substring(10);
            return no.Substring(0, 2) + logisticsNoString + CalcEMSLastNum(tempString) + no.Substring(11);
        }
        /// <summary>
        /// 获取EMS物流单号的上一单号
        /// </summary>
        /// <param name="no">物流单号</param>
        /// <returns>上一单号</returns>
        public static string EMSPrev(string no)
        {
            int logisticsNo = int.Parse(no.Substring(2, 8));
            // A serial of 0 stays at 0 instead of going negative.
            if (logisticsNo > 0) logisticsNo--;
            string logisticsNoString = TextHelper.MakeFixNumberString(logisticsNo, 8);
            string tempString = no.Substring(0, 2) + logisticsNoString + no.Substring(10);
            return no.Substring(0, 2) + logisticsNoString + CalcEMSLastNum(tempString) + no.Substring(11);
        }
        /// <summary>
        /// 递减顺丰单号的前工单单号
        /// </summary>
        /// <param name="no">工单号</param>
        /// <returns>前工单单号</returns>
        private static string GetPrievWorkNoPrev(string no)
        {
            // Empty input gives an empty string, and input rejected by TextHelper.IsNumber is
            // returned unchanged, so a chain of steps passes it through.
            if (string.IsNullOrEmpty(no))
                return "";
            else if (!TextHelper.IsNumber(no))
                return no;
            string mailNoString = "";
            // Decrements the first 11 characters and pads them back to 11 digits. The check digit
            // then comes from n5, using the new prefix's last two digits, the old digit at index
            // 11 and the prefix's third-from-last digit. Example: for 000000001005 the prefix
            // becomes 00000000099, and n5("99", "5", "0") adds 7 because 0 is even, giving (5 + 7)
            // % 10 = 2, so the result is 000000000992.
            string prefixString = (Convert.ToUInt64(no.Substring(0, 11)) - 1).ToString().PadLeft(11, '0');
            mailNoString = prefixString + n5(prefixString.Substring(prefixString.Length - 2), no.Substring(11, 1), prefixString.Substring(prefixString.Length - 3, 1));
            return mailNoString;
        }
        /// <summary>
        /// 修改顺丰单号
        /// </summary>
        /// <param name="no">运单号</param>
        /// <param name="step">增减步长</param>
        /// <returns>顺丰单号</returns>
        public static string GetSFWorkNo(string no, long step)
        {
            if (step == 0)
                return no;
            else if (step > 0)
            {
                // Each intermediate number is kept, and the next one is computed from the trimmed
                // previous entry, so index step holds the result after step single moves.
                ArrayList arrList = new ArrayList();
                arrList.Add(no);
                for (int i = 0; i < step; i++)
                {
                    arrList.Add(GetSFWorkNoNext(arrList[i].ToString().Trim()));
                }
                return arrList[(int)step].ToString();
            }
            else
            {
                ArrayList arrList = new ArrayList();
                arrList.Add(no);
                // The backward path runs the same chain with the absolute step, using
                // GetPrievWorkNoPrev, which reverses GetSFWorkNoNext.
                step = Math.Abs(step);
                for (int i = 0; i < step; i++)
                {
                    arrList.Add(GetPrievWorkNoPrev(arrList[i].ToString().Trim()));
                }
                return arrList[(int)step].ToString();
            }
        }
        /// <summary>
        /// 递增顺丰单号的后工单单号
        /// </summary>
        /// <param name="no">工单号</param>
        /// <returns>后工单单号</returns>
        private static string GetSFWorkNoNext(string no)
        {
            if (string.IsNullOrEmpty(no))
                return "";
            else if (!TextHelper.IsNumber(no))
                return no;
            string mailNoString = "";
            long prefex = Convert.ToInt64(no.Substring(0, no.Length - 1));
            int n10 = Convert.ToInt32(no.Substring(no.Length - 2, 1)); ;
            int n31 = Convert.ToInt32(no.Substring(no.Length - 3, 2));
            int n4 = Convert.ToInt32(no.Substring(no.Length - 4, 1));
            int n2 = Convert.ToInt32(no.Substring(no.Length - 1, 1));
            // The new check digit is the old one minus an offset, modulo 10, which reverses n5's
            // additions. The offset is 1 by default, 4 when the second-to-last digit is 9, 5 when
            // n31 is 39 or 69, and 7 or 8 for 99 depending on whether n4 is even or odd. The
            // switch runs after the n10 test, so it overrides it.
            int n5 = n2 - 1 < 0 ? 9 : n2 - 1;
            if (n10 == 9)
            {
                n5 = n2 - 4 < 0 ? n2 + 10 - 4 : n2 - 4;
            }
            switch (n31)
            {
                case 39:
                case 69:
                    n5 = n2 - 5 < 0 ? n2 + 10 - 5 : n2 - 5;
                    break;
                case 99:
                    int a1 = 7;
                    if (n4 % 2 == 1)
                    {
                        a1 = 8;
                    }
                    n5 = n2 - a1 < 0 ? n2 + 10 - a1 : n2 - a1;
                    break;
            }
            // Example: 000000000992 has n10 9, n31 99, n4 0 and n2 2, so the offset is 7 and 2 - 7
            // wraps to 5. The prefix plus one pads to 00000000100, giving 000000001005.
            mailNoString = (prefex + 1).ToString().Trim().PadLeft(11, '0') + n5.ToString();
            return mailNoString;
        }
        /// <summary>
        /// 判断邮政单号是否合法
        /// </summary>
        /// <param name="no">邮政单号</param>
        /// <returns>true:合法，false:不合法</returns>
        public static bool IsEMSNo(string no)
        {
            try
            {
                // Requires exactly 13 characters and compares index 10 with CalcEMSLastNum's
                // result. Null input or any other exception lands in the catch and gives false.
                if (no.Length != 13)
                    return false;
                else
                {
                    char lastNo = no[10];
                    return CalcEMSLastNum(no) == lastNo.ToString();
                }
            }
            catch
            {
                return false;
            }
        }
        private static string n5(string n3, string n6, string n4)
        {
            //数据转换
            int num = Convert.ToInt32(n3);
            int num2 = Convert.ToInt32(n4);
            int num3 = Convert.ToInt32(n6);
            int n5 = 0;
            // Maps the last two prefix digits to the amount added to the old check digit, modulo
            // 10. That amount is 7 or 8 for 99 by the parity of num2, 5 for 39 and 69, 4 for the
            // remaining two-digit values ending in 9, and 1 otherwise, with 9 wrapping to 0.
            switch (num)
            {
                case 99:
                    int a1 = 7;
                    if (num2 % 2 == 1)
                    {
                        a1 = 8;
                    }
                    n5 = (num3 + a1) % 10;
                    break;
                case 39:
                case 69:
                    n5 = (num3 + 5) % 10;
                    break;
                case 9:
                case 19:
                case 29:
                case 49:
                case 59:
                case 79:
                case 89:
                    n5 = (num3 + 4) % 10;
                    break;
                default:
                    n5 = (num3 == 9) ? 0 : (num3 + 1);
                    break;
            }
            return n5.ToString();
        }

        #region 宅急送

        /// <summary>
        /// 宅急送运单号修改
        /// </summary>
        public static string ZJSAdd(string no, long step)
        {
            if (string.IsNullOrEmpty(no))
                return "";
            if (step == 0)
                return no;
            string logisticsNo = no;
            if (step > 0)
            {
                // The loop stops and returns the empty string once ZJSNext or ZJSPrev has failed.
                for (int i = 0; i < step; i++)
                {
                    if (string.IsNullOrEmpty(logisticsNo))
                        return logisticsNo;
                    logisticsNo = ZJSNext(logisticsNo);
                }
                return logisticsNo;
            }
            else
            {
                // Negative steps count i down toward step, so step -3 calls ZJSPrev three times.
                for (int i = 0; i > step; i--)
                {
                    if (string.IsNullOrEmpty(logisticsNo))
                        return logisticsNo;
                    logisticsNo = ZJSPrev(logisticsNo);
                }
                return logisticsNo;
            }
        }

        /// <summary>
        /// 宅急送运单号修改
        /// </summary>
        public static string ZJSNext(string no)
        {
            if (string.IsNullOrEmpty(no))
                return "";
            try
            {
                // The base, every character but the last, goes up by one, and the check digit
                // advances modulo 7, so 6 wraps to 0. Example: 1234563 gives base 123457 and check
                // 4, that is 1234574.
                long lastNum = long.Parse(no.Substring(0, no.Length - 1));
                lastNum++;
                int checkNum = int.Parse(no.Substring(no.Length - 1));
                if (checkNum >= 6)
                    checkNum = checkNum - 6;
                else
                    checkNum = checkNum + 1;
                return TextHelper.MakeFixNumberString(lastNum, no.Length - 1) + checkNum.ToString();
            }
            catch
            {
                // Any parse failure, such as a one-character input with an empty base, returns an
                // empty string.
                return "";
            }
        }

        /// <summary>
        /// 宅急送运单号修改
        /// </summary>
        public static string ZJSPrev(string no)
        {
            if (string.IsNullOrEmpty(no))
                return "";
            try
            {
                // Works on the whole number. Subtracting 11 lowers both the base and the check
                // digit by one. When the check digit is 0, subtracting 4 lowers the base and turns
                // 0 into 6, which reverses ZJSNext's wrap. Examples: 1234574 becomes 1234563, and
                // 1234570 becomes 1234566.
                long lastNum = long.Parse(no);
                if (lastNum % 10 == 0)
                    lastNum -= 4;
                else
                    lastNum -= 11;
                return TextHelper.MakeFixNumberString(lastNum, no.Length);
            }
            catch
            {
                return "";
            }
        }
        #endregion 宅急送
    }
}
