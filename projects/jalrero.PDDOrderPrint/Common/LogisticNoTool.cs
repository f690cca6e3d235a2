/*
 * Works out the next waybill number for a carrier and checks a waybill number against a carrier
 * record. GetLogistNums picks an increment routine from substrings of the carrier name and from
 * the isDefault flag, and falls back to TextHelper.StrNoAdd. CheckLogisticsNo first uses the
 * carrier's stored regular expression. When the carrier has none, it reports whether GetLogistNums
 * runs without throwing.
 */
using System;
using System.Linq;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Common
{
    public class LogisticNoTool
    {

        /// <summary>
        /// Returns false only when an increment routine throws, and newDeliveryNo starts empty so
        /// the out value is set on that path too. A true result can still carry an empty string,
        /// because StrNoAdd returns "" for numbers it cannot increment.
        /// </summary>
        public static bool GetLogistNums(string newDlyWay, string currentDeliveryNo, string addNum, out string newDeliveryNo, bool isDefault)
        {
            newDeliveryNo = string.Empty;
            try
            {
                if (newDlyWay.ToLower().Contains("ems") || newDlyWay.Contains("邮政"))
                {
                    // For the first carrier group, the generic counter is used for one exact
                    // carrier name or whenever isDefault is false; only the default case uses the
                    // dedicated routine.
                    if (newDlyWay == "邮政国内小包" || !isDefault)
                    {
                        newDeliveryNo = TextHelper.StrNoAdd(currentDeliveryNo,1, addNum);
                    }
                    else
                    {
                        newDeliveryNo = DlyNoHelper.EMSAdd(currentDeliveryNo, 1);
                    }
                }
                else
                {
                    if (newDlyWay.Contains("宅急送") & isDefault)
                    {
                        newDeliveryNo = DlyNoHelper.ZJSAdd(currentDeliveryNo, 1);
                    }
                    else
                    {
                        if (newDlyWay.Contains("顺丰") & isDefault)
                        {
                            newDeliveryNo = DlyNoHelper.GetSFWorkNo(currentDeliveryNo, 1);
                        }
                        else
                        {
                            // Any other carrier, or a named one with isDefault false, gets the
                            // generic counter, with addNum as the multiplier of the step of 1.
                            newDeliveryNo = TextHelper.StrNoAdd(currentDeliveryNo,1, addNum);
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 校验运单号
        /// </summary>
        /// <param name="shipCompanyId">物流商编号</param>
        /// <param name="logisticNo">物流单号</param>
        /// <param name="isDefault">是国能物流单</param>
        /// <returns>校验状态</returns>
        public static bool CheckLogisticsNo(Int32 shipCompanyId, string logisticNo, Boolean isDefault)
        {
            bool result = true;
            string regMailNo = string.Empty;
            Renrafen.ToolBox.DbEntity.Sys_shipCompany shipCompany = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (shipCompany != null)
            {
                regMailNo = shipCompany.RegMailNo;
            }
            if (!string.IsNullOrEmpty(regMailNo))
            {
                // Newline characters are removed from the stored pattern before it is matched.
                result = Validator.ValidateCustom(logisticNo, regMailNo.Replace("\n", ""));
            }
            else
            {
                Renrafen.ToolBox.DbEntity.Sys_shipCompany shipCompany1 = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
                string fdlyNo = string.Empty;
                if (shipCompany1 != null)
                {
                    // With no pattern, a number counts as valid when it can be incremented by one
                    // without an exception, and the computed next number is thrown away. An
                    // unknown carrier id leaves the result true.
                    return LogisticNoTool.GetLogistNums(shipCompany1.Name, logisticNo, "1", out fdlyNo, isDefault);
                }
            }

            return result;
        }
        /// <summary>
        /// 校验运单号
        /// </summary>
        /// <param name="shipCompanyId">物流商编号</param>
        /// <param name="logisticNo">物流单号</param>
        /// <returns>校验状态</returns>
        public static bool CheckLogisticsNo(Int32 shipCompanyId, string logisticNo)
        {
            return LogisticNoTool.CheckLogisticsNo(shipCompanyId, logisticNo, false);
        }
    }
}
