/*
 * Computes the delivery number that follows a given one for a carrier and uses that computation to
 * check numbers. GetLogistNums picks an increment routine from substrings of the carrier name and
 * the isDefault flag. CheckLogisticsNo looks the carrier up by id and prefers its stored RegMailNo
 * pattern; without one, the check passes if GetLogistNums succeeds.
 */
namespace jalrero.OrderSaleCount.Common
{
    using Renrafen.ToolBox.DbEntity;
    using System;

    public class LogisticNoTool
    {
        /// <summary>
        /// Returns true whenever the chosen routine runs without throwing. Any exception, including
        /// a null carrier name failing at ToLower, is logged and returns false with newDeliveryNo
        /// left empty. When isDefault is false, every carrier uses TextHelper.StrNoAdd with addNum.
        /// </summary>
        public static bool GetLogistNums(string newDlyWay, string currentDeliveryNo, string addNum, out string newDeliveryNo, bool isDefault)
        {
            newDeliveryNo = string.Empty;
            try
            {
                if (newDlyWay.ToLower().Contains("ems") || newDlyWay.Contains("邮政"))
                {
                    if ((newDlyWay == "邮政国内小包") || !isDefault)
                    {
                        newDeliveryNo = TextHelper.StrNoAdd(currentDeliveryNo, 1L, addNum);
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
                newDeliveryNo = TextHelper.StrNoAdd(currentDeliveryNo, 1L, addNum);
                return true;
            }
            catch (Exception exception)
            {
                Renrafen.CommonUtil.Log.WriteLog(exception.Message);
                return false;
            }
        }

        public static bool CheckLogisticsNo(int shipCompanyId, string logisticNo)
        {
            return CheckLogisticsNo(shipCompanyId, logisticNo, false);
        }

        /// <summary>
        /// A stored pattern has its newlines removed and is matched case-insensitively through
        /// ValidateCustom. Without a pattern, the computed next number is discarded and only
        /// success counts; an unknown id returns true.
        /// </summary>
        public static bool CheckLogisticsNo(int shipCompanyId, string logisticNo, bool isDefault)
        {
            bool flag = true;
            string regMailNo = string.Empty;
            Sys_shipCompany shipCompanyById = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (shipCompanyById != null)
            {
                regMailNo = shipCompanyById.RegMailNo;
            }
            if (!string.IsNullOrEmpty(regMailNo))
            {
                return Validator.ValidateCustom(logisticNo, regMailNo.Replace("\n", ""));
            }
            Sys_shipCompany shipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            string newDeliveryNo = string.Empty;
            if (shipCompany != null)
            {
                return GetLogistNums(shipCompany.Name, logisticNo, "1", out newDeliveryNo, isDefault);
            }
            return flag;
        }
    }
}
