// LogisticNoTool: whether a waybill number fits its courier's number rule (the shell's courier RegMailNo pattern), which the ship dialog
// asks before shipping, and the next number of a courier (批量设置快递's numbering, the Douyin factory tool's GetLogistNums); no part of this tool
// holds it, as the Douyin factory tool's (written after the other order tools' copies, parts 063, 119).
using System;
using System.Text.RegularExpressions;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Common
{
    public class LogisticNoTool
    {
        /// <summary>
        /// Sets newDeliveryNo to the number after currentDeliveryNo. Couriers with their own
        /// sequence rules are used only when isDefault is set; otherwise the plain increment by
        /// addNum applies. Any exception is logged and returns false.
        /// </summary>
        public static bool GetLogistNums(string newDlyWay, string currentDeliveryNo, string addNum, ref string newDeliveryNo, bool isDefault)
        {
            newDeliveryNo = string.Empty;
            try
            {
                if (newDlyWay.ToLower().Contains("ems") || newDlyWay.Contains("邮政"))
                {
                    // The domestic small-parcel service and non-default numbers always use the
                    // plain increment, never the EMS rule.
                    if ((newDlyWay == "邮政国内小包") || !isDefault)
                    {
                        newDeliveryNo = StrNoAdd(currentDeliveryNo, 1L, addNum);
                    }
                    else
                    {
                        newDeliveryNo = DlyNoHelper.EMSAdd(currentDeliveryNo, 1);
                    }
                    return true;
                }
                if (newDlyWay.Contains("宅急送") && isDefault)
                {
                    newDeliveryNo = DlyNoHelper.ZJSAdd(currentDeliveryNo, 1L);
                    return true;
                }
                if (newDlyWay.Contains("顺丰") && isDefault)
                {
                    newDeliveryNo = DlyNoHelper.GetSFWorkNo(currentDeliveryNo, 1L);
                    return true;
                }
                newDeliveryNo = StrNoAdd(currentDeliveryNo, 1L, addNum);
                return true;
            }
            catch (Exception exception)
            {
                Renrafen.CommonUtil.Log.WriteLog(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// 快递公司有运单号规则时按规则检查，没有规则时都算符合
        /// </summary>
        public static bool CheckLogisticsNo(int shipCompanyId, string logisticNo)
        {
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (shipCompany == null || string.IsNullOrEmpty(shipCompany.RegMailNo))
            {
                return true;
            }
            return Regex.IsMatch(logisticNo ?? string.Empty, shipCompany.RegMailNo.Replace("\n", ""));
        }

        private static Regex _regNo = new Regex(@"(\D*)(\d+)(.*)", RegexOptions.IgnoreCase);

        /// <summary>
        /// 单号按规则递增
        /// </summary>
        internal static string StrNoAdd(string no, long step, string rule)
        {
            // A step of 0 returns the input unchanged, without parsing it.
            if (step == 0)
                return no;

            // The whole string is treated as a number only when DataConvert.ToLong gives a
            // non-zero value. Otherwise the first run of digits inside the string is used as the
            // counter.
            long v = DataConvert.ToLong(no);
            if (v == 0)
            {
                string newNo = no;
                try
                {
                    // The first digit run is the counter, and the text around it is kept. For
                    // example, "A009B" with step 1 and rule "2" gives 9 + 2 = 11, padded to "011",
                    // so the result is "A011B". Strings with no digits return "".
                    Match ma = _regNo.Match(no);
                    if (ma.Success)
                    {
                        string start = ma.Groups[1].Value;
                        string middle = ma.Groups[2].Value;
                        string end = ma.Groups[3].Value;

                        long newMiddle = DataConvert.ToLong(middle) + step*DataConvert.ToInt(rule);
                        // Decrementing below zero returns "" rather than a negative number.
                        if (newMiddle < 0) return "";

                        newNo = newMiddle.ToString();
                        // Padding keeps the original digit width, but longer results are not cut:
                        // "99" plus 1 gives "100".
                        if (newNo.Length > 0 && newNo.Length < middle.Length)
                        {
                            while (newNo.Length < middle.Length)
                                newNo = "0" + newNo;
                        }
                        return start + newNo + end;
                    }
                    return "";
                }
                catch
                {
                    return "";
                }
            }
            else
            {
                string newNo = no;
                try
                {
                    // For example, "0099" with step 1 and rule "1" gives 100, padded to "0100". A
                    // negative result returns "".
                    long newV = v + step*DataConvert.ToInt(rule);
                    if (newV < 0) return "";

                    newNo = newV.ToString();
                    if (newNo.Length > 0 && newNo.Length < no.Length)
                    {
                        while (newNo.Length < no.Length)
                            newNo = "0" + newNo;
                    }
                    return newNo;
                }
                catch
                {
                    return "";
                }
            }
        }
    }
}
