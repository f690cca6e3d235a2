/*
 * Steps waybill numbers forward and backward for three carrier formats, and validates EMS numbers.
 * EMS numbers are 13 characters with a check digit at index 10. SF numbers are 12 digits ending in
 * a check digit. ZJS numbers are digits, optionally preceded by "A". The EMS step methods add
 * directly to the 8-digit serial and recompute the check digit. SF and ZJS reach a number step
 * places away by calling their single-step next or previous routine repeatedly. No state is kept
 * between calls.
 */
using System;
using Renrafen.CommonUtil;

namespace jalrero.XPOrderPrint.Common
{
    /// <summary>
    /// EMS,SF,ZJS等运单号处理类.
    /// </summary>
    public class DlyNoHelper
    {
        #region EMS单号处理

        /// <summary>
        /// 计算EMS的单号校验码.
        /// </summary>
        /// <param name="no">完整的单号.</param>
        /// <returns>单号的最后一位校验码.</returns>
        private static string CalcEMSLastNum(string no)
        {

            // Convert.ToInt32(char) yields character codes, not digit values. The weights sum to
            // 44, so the constant 48 in each digit code adds 48 × 44 = 2112 = 11 × 192, which
            // leaves sum % 11 the same as with plain digits. Only indices 2–9 are read, so
            // whatever sits in the check-digit slot does not matter.
            int sum = Convert.ToInt32(no[2]) * 8;
            sum += Convert.ToInt32(no[3]) * 6;
            sum += Convert.ToInt32(no[4]) * 4;
            sum += Convert.ToInt32(no[5]) * 2;
            sum += Convert.ToInt32(no[6]) * 3;
            sum += Convert.ToInt32(no[7]) * 5;
            sum += Convert.ToInt32(no[8]) * 9;
            sum += Convert.ToInt32(no[9]) * 7;

            // sum % 11 lies in 0..10, so sum is now 1..11. The two values that are not single
            // digits are remapped below.
            sum = 11 - (sum % 11);

            //整理计算结果
            
            switch (sum)
            {
                // A remainder of 1 gives 10, which becomes "0". A remainder of 0 gives 11, which
                // becomes "5". The result is always one character.
                case 10:
                    sum = 0;
                    break;
                case 11:
                    sum = 5;
                    break;
            }

            return sum.ToString();
        }

        public static string EMSAdd(string no, int step)
        {
            // A step of zero returns the input as given, without parsing it or recomputing the
            // check digit.
            if (step == 0)
            {
                return no;
            }
            else
            {
                // The serial is characters 2–9. int.Parse throws on a non-digit or a too-short
                // string, and nothing here catches that.
                int tmp = (int.Parse(no.Substring(2, 8)) + step);
                // Out-of-range results return "" instead of wrapping. For example, serial 99999999
                // with step 1 gives "".
                if ((tmp < 0) || (tmp > 99999999))
                {
                    return "";
                }
                else
                {
                    string tmps = TextHelper.MakeFixNumberString(tmp, 8);
                    string tmpno;
                    // tmpno still carries the old check digit in slot 10. CalcEMSLastNum ignores
                    // that slot, so the new check digit is unaffected.
                    tmpno = no.Substring(0, 2) + tmps + no.Substring(10);
                    // Rebuilds the number as the two prefix characters, the 8 padded digits, the
                    // new check digit and the suffix from index 11. For example, serial 00000009
                    // with step 1 becomes 00000010 with a fresh check digit.
                    return no.Substring(0, 2) + tmps + DlyNoHelper.CalcEMSLastNum(tmpno) + no.Substring(11);
                }
            }
        }

        /// <summary>
        /// 下一个EMS号.
        /// </summary>
        /// <param name="no">CPxxxxxxxxxGM</param>
        /// <returns>下一个EMS号码</returns>
        public static string EMSNext(string no)
        {
            int tmp = int.Parse(no.Substring(2, 8));
            // At 99999999 the serial stays unchanged, with no wrap. The same number comes back
            // with its check digit recomputed.
            if (tmp < 99999999)
            {
                tmp += 1;
            }
            string tmps = TextHelper.MakeFixNumberString(tmp, 8);
            string tmpno;
            tmpno = no.Substring(0, 2) + tmps + no.Substring(10);
            return no.Substring(0, 2) + tmps + DlyNoHelper.CalcEMSLastNum(tmpno) + no.Substring(11);
        }

        /// <summary>
        /// 上一个EMS号.
        /// </summary>
        /// <param name="no">CPxxxxxxxxxGM</param>
        /// <returns>上一个EMS号码</returns>
        public static string EMSPrev(string no)
        {
            int tmp = int.Parse(no.Substring(2, 8));
            // At 00000000 the serial stays unchanged, mirroring the upper clamp in EMSNext.
            if (tmp > 0)
            {
                tmp -= 1;
            }
            string tmps = TextHelper.MakeFixNumberString(tmp, 8);
            string tmpno;
            tmpno = no.Substring(0, 2) + tmps + no.Substring(10);
            return no.Substring(0, 2) + tmps + DlyNoHelper.CalcEMSLastNum(tmpno) + no.Substring(11);
        }

        /// <summary>
        /// 验证EMS单号是否正确
        /// </summary>
        /// <param name="no"></param>
        /// <returns></returns>
        public static bool IsEMSNo(string no)
        {
            try
            {
                // A null input throws here, and the catch turns that into false, like a wrong
                // length.
                if (no.Length != 13)
                {
                    return false;
                }

                char lChr = no[10];

                // Recomputes the check digit from characters 2–9 and compares it with the
                // character at index 10.
                return DlyNoHelper.CalcEMSLastNum(no).ToString() == lChr.ToString();
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region SF的单号处理

        /// <summary>
        /// 获取顺丰快递单号，增加单号步长
        /// </summary>
        /// <param name="no">顺丰运单号</param>
        /// <param name="step">增减量</param>
        /// <returns>增减后的运单号</returns>
        public static string GetSFWorkNo(string no, long step)
        {
            // A step of zero returns the input unchanged, without validating it.
            if (step == 0)
            {
                return no;
            }
            if (step > 0)
            {
                // Every intermediate number is kept. Each one is made from the trimmed previous
                // one, and element [step] is the answer, so memory grows with the step.
                System.Collections.ArrayList workNos = new System.Collections.ArrayList();
                workNos.Add(no);
                for (int i = 0; i < step; i++)
                {
                    workNos.Add(GetSFWorkNoNext(workNos[i].ToString().Trim()));
                }
                return workNos[(int)step].ToString();
            }
            else
            {
                System.Collections.ArrayList workNos = new System.Collections.ArrayList();
                workNos.Add(no);
                // Negative steps walk backward the same number of times using GetPrievWorkNoPrev.
                step = Math.Abs(step);//取绝对值
                for (int i = 0; i < step; i++)
                {
                    workNos.Add(GetPrievWorkNoPrev(workNos[i].ToString().Trim()));
                }
                return workNos[(int)step].ToString();
            }
        }

        /// <summary>
        /// 自动生成下一个SF运单号
        /// </summary>
        /// <param name="no">SF运单号 </param>
        /// <returns>下一个顺丰运单号 </returns>
        private static string GetSFWorkNoNext(string no)
        {
            if(string.IsNullOrEmpty(no))
            {
                return "";
            }

            //判断是否为数字型字符串
            if (!TextHelper.IsNumber(no))
            {
                // Non-digit input comes back unchanged, so a chain of steps over it returns the
                // same string each time.
                return no;
            }

            // Splits the number into its body (all digits but the last) and the trailing check
            // digit. The next three values are the last body digit, the last two body digits and
            // the third-from-last body digit.
            long number = Convert.ToInt64(no.Substring(0, no.Length - 1));
            int serialnumber = Convert.ToInt32(no.Substring(no.Length - 2, 1));
            int anotherseriesnumber = Convert.ToInt32(no.Substring(no.Length - 3, 2));
            int tmp = Convert.ToInt32(no.Substring(no.Length - 4, 1));

            int ckno = Convert.ToInt32(no.Substring(no.Length - 1, 1));
            // By default the check digit drops by one, wrapping 0 to 9. For example,
            // "123456789015" becomes body 12345678902 with check 4, giving "123456789024".
            int lastckno = (ckno - 1 < 0) ? 9 : (ckno - 1);

            // When the body ends in 9, the check digit drops by 4 instead. Bodies ending in 39, 69
            // or 99 also end in 9, but the switch below overrides this result for them.
            if (serialnumber == 9)
            {
                lastckno = (ckno - 4) < 0 ? (ckno + 10 - 4) : (ckno - 4);
            }

            int j = anotherseriesnumber;
            switch (j)
            {
                case 39:
                case 69:
                    lastckno = (ckno - 5) < 0 ? (ckno + 10 - 5) : (ckno - 5);
                    break;
                case 99:
                    int part = 7;
                    // For a body ending in 99, the parity of the third-from-last body digit
                    // chooses 8 (odd) or 7 (even). For example, "123456789992" gives 2 + 10 − 8 =
                    // 4, so the result is "123456790004".
                    if (tmp % 2 == 1)
                    {
                        part = 8;
                    }
                    lastckno = (ckno - part) < 0 ? (ckno + 10 - part) : (ckno - part);
                    break;
            }
            long a = (number + 1);
            // The result is padded to 11 digits, which assumes a 12-digit number. The digits of
            // the old, smaller body decided the check digit above.
            string str = a.ToString().Trim().PadLeft(11, '0');
            return str + lastckno;
        }

        /// <summary>
        ///  自动生成上一个SF运单号
        /// </summary>
        /// <param name="no">SF运单号</param>
        /// <returns>上一个顺丰运单号</returns>
        private static string GetPrievWorkNoPrev(string no)
        {
            if (string.IsNullOrEmpty(no))
            {
                return "";
            }
            //判断是否为数字型字符串
            if (!TextHelper.IsNumber(no))
            {
                return no;
            }
            string Nvalue = "";

            // The first 11 digits are decremented as a whole. The result is zero-padded to 11 digits.
            string preworkno = (Convert.ToUInt64(no.Substring(0, 11)) - 1).ToString().PadLeft(11, '0');

            // The body decrements as a whole. n5 receives the last two and the third-from-last
            // digits of the decremented body, plus the current check digit. Both directions read
            // the smaller body of the pair, so n5's additions exactly undo GetSFWorkNoNext's
            // subtractions.
            return (Nvalue + preworkno + n5(preworkno.Substring(preworkno.Length - 2), no.Substring(11, 1), preworkno.Substring(preworkno.Length - 3, 1)));
        }

        /// <summary>
        /// 计算校验码
        /// </summary>
        /// <param name="n3">末尾两位</param>
        /// <param name="n6">原校验码</param>
        /// <param name="n4">倒数第三位</param>
        /// <returns>校验码</returns>
        private static string n5(string n3, string n6, string n4)
        {
            int op = Convert.ToInt32(n3);
            int therehalf = Convert.ToInt32(n4);
            int lastno = Convert.ToInt32(n6);

            int multiple = 0;
                 // op is the numeric value of the two digits, so an ending of "09" arrives as 9.
                 switch (op)
                {
                    // Endings whose last digit is 9, other than 39, 69 and 99, add 4. This inverts
                    // the subtract-4 rule in GetSFWorkNoNext.
                    case 9:
                    case 19:
                    case 29:
                    case 49:
                    case 59:
                    case 79:
                    case 89:
                        return ((lastno + 4) % 10).ToString();
                    case 39:
                    case 69:
                        return ((lastno + 5) % 10).ToString();
                    // Adds 8 if the third-from-last digit is odd, otherwise 7. For body
                    // 12345678999 with check 4, that gives (4 + 8) % 10 = 2.
                    case 99:
                    multiple = 7;
                    if (therehalf % 2 == 1)
                    {
                        multiple = 8;
                    }
                    return (((lastno + multiple) % 10)).ToString();   
                    default:
                        // A check digit of 9 gives "0", which is the same as (9 + 1) % 10. Every
                        // other digit simply adds 1.
                        return ((lastno - 9) == 0) ? "0" : ((lastno + 1) % 10).ToString();
                }
        }
        #endregion

        #region ZJS几件号处理.
        public static string ZJSAdd(string no, long step)
        {
            // Null or empty input returns "" even when step is 0.
            if (string.IsNullOrEmpty(no))
            {
                return "";
            }
            else if (step == 0)
            {
                return no;
            }
            else
            {
                string tmpno = no;
                if (step > 0)
                {
                    for (int i = 0; i < step; i++)
                    {
                        // ZJSNext and ZJSPrev return "" on unparsable input. Once that happens the
                        // walk stops and "" is returned.
                        if (string.IsNullOrEmpty(tmpno))
                        {
                            return tmpno;
                        }
                        else
                        {
                            tmpno = DlyNoHelper.ZJSNext(tmpno);
                        }
                    }
                    return tmpno;
                }
                else
                {
                    // Counts i down to the negative step, taking |step| backward steps.
                    for (int i = 0; i > step; i--)
                    {
                        if (string.IsNullOrEmpty(tmpno))
                        {
                            return tmpno;
                        }
                        else
                        {
                            tmpno = DlyNoHelper.ZJSPrev(tmpno);
                        }
                    }
                    return tmpno;
                }
            }
        }

        /// <summary>
        /// 下一个ZJS的几件号.
        /// </summary>
        /// <param name="no">ZJS的几件号</param>
        /// <returns>下一个几件号.</returns>
        public static string ZJSNext(string no)
        {
            if (string.IsNullOrEmpty(no))
            {
                return "";
            }
            string str = "";
            try
            {
                // Only an "A" at index 0 selects the prefixed form. It is removed before the
                // digits are read.
                if (no.IndexOf("A") == 0)
                {
                    no = no.Substring(1, no.Length - 1);
                    int tmp = int.Parse(no.Substring(0, 1));
                    // The first digit after "A" picks the layout. A digit of 6 or more means the
                    // whole number increments with no check digit. Below 6, the last digit is a
                    // check digit.
                    if(tmp >= 6)
                    {
                        return "A" + (DataConvert.ToLong(no) + 1).ToString().PadLeft(12, '0');
                    }
                    else
                    {
                        long l = DataConvert.ToLong(no.Substring(0, no.Length - 1));
                        // The last digit is dropped and the rest incremented, and the new check
                        // digit is that value mod 7. For example, "A123456789015" gives
                        // 12345678902 % 7 = 4, so the result is "A123456789024".
                        return "A" + (l + 1).ToString().PadLeft(11, '0') + ((l + 1) % 7);
                    }
                }
                else
                {
                    // Without "A", the body (all but the last digit) increments and the last digit
                    // cycles through 0–6.
                    long l = long.Parse(no.Substring(0, no.Length - 1)) + 1;
                    int tmp = int.Parse(no.Substring(no.Length - 1));
                    // 6 wraps to 0, and anything below 6 adds 1. For example, "12345" becomes
                    // "12356" and "12346" becomes "12350".
                    if (tmp >= 6)
                    {
                        tmp -= 6;
                    }
                    else 
                    {
                        tmp += 1;
                    }
                    // The incremented body is padded back to its original width before the cycled
                    // digit is appended.
                    return TextHelper.MakeFixNumberString(l, no.Length - 1) + tmp;
                }
            }
            catch
            {
                // Any parse failure ends up here and returns "", which in turn stops ZJSAdd's
                // loop.
                str = "";
            }
            return str;
        }

        /// <summary>
        /// 上一个ZJS的几件号.
        /// </summary>
        /// <param name="no">ZJS的几件号.</param>
        /// <returns>上一个几件号.</returns>
        public static string ZJSPrev(string no)
        {
            if (string.IsNullOrEmpty(no))
            {
                return "";
            }
            try
            {
                // The whole string must parse as a long. An "A"-prefixed number throws and yields
                // "".
                long l = long.Parse(no);

                // This inverts the non-"A" branch of ZJSNext. A trailing 0 came from a 6 plus a
                // body increment (+10 − 6 = +4), so 4 is subtracted. Any other ending came from
                // +11. For example, "12350" gives "12346" and "12356" gives "12345".
                if (l % 10 == 0)
                {
                    l -= 4;
                }
                else
                {
                    l -= 11;
                }
                // Zero-pads the result back to the input's length.
                return TextHelper.MakeFixNumberString(l, no.Length);
            }
            catch
            {
                return "";
            }


        }
        #endregion
    }
}
