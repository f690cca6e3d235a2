/*
 * Computes a following logistics number by routing a carrier name to a DlyNoHelper routine or to
 * the generic TextHelper.StrNoAdd step. It validates a number against the carrier's stored regular
 * expression or, when none is stored, by whether such a step can be computed from it. Carrier data
 * is fetched from ToolServer.BaseData by id.
 */
using Renrafen.ToolBox.Tool;
using System;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
namespace jalrero.ELMDDOrderPrint.Common
{
    /// <summary>
    /// 物流单号工具
    /// </summary>
    public class LogisticNoTool
    {
        /// <summary>
        /// 获取物流单号
        /// </summary>
        /// <param name="newDlyWay">物流公司</param>
        /// <param name="currentDeliveryNo">新单号</param>
        /// <param name="addNum">添加数量</param>
        /// <param name="newDeliveryNo">返回单号</param>
        /// <param name="isDefault">是否默认计算【是：如果是默认计算方法则不判空】</param>
        /// <returns></returns>
        public static bool GetLogistNums(string newDlyWay, string currentDeliveryNo, string addNum, out string newDeliveryNo,bool isDefault)
        {
            newDeliveryNo = string.Empty;
            try
            {
                // The name is tested for "ems" ignoring case, or for a fixed substring. Within
                // this branch, one exact name or isDefault false uses StrNoAdd with addNum, and
                // anything else uses EMSAdd by one. The ZJS and SF routines run only when
                // isDefault is true, and every other case uses StrNoAdd.
                if (newDlyWay.ToLower().Contains("ems") || (newDlyWay.Contains("邮政")))  //选择的物流公司
                {
                    if (newDlyWay == "邮政国内小包" || !isDefault)
                    {
                        newDeliveryNo = TextHelper.StrNoAdd(currentDeliveryNo, 1, addNum);
                    }
                    else
                    {
                        newDeliveryNo = DlyNoHelper.EMSAdd(currentDeliveryNo, 1);
                    }
                }
                else if (newDlyWay.Contains("宅急送") & isDefault)
                {
                    newDeliveryNo = DlyNoHelper.ZJSAdd(currentDeliveryNo, 1);
                }
                else if (newDlyWay.Contains("顺丰") & isDefault)
                {
                    newDeliveryNo = DlyNoHelper.GetSFWorkNo(currentDeliveryNo, 1);
                }
                
                else
                {
                    newDeliveryNo = TextHelper.StrNoAdd(currentDeliveryNo, 1, addNum);
                }
                // True means only that nothing threw; an empty string from a helper still counts
                // as success.
                return true;
            }
            catch (Exception ex)
            {
                // A null name or an unparsable number ends here: the message is logged and
                // newDeliveryNo stays empty.
                Log.WriteLog(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 检验物流单号是否合法
        /// </summary>
        /// <param name="shipCompanyId">物流公司id</param>
        /// <param name="logisticNo">物流单号</param>
        /// <param name="isDefault">是否默认算法</param>
        /// <returns></returns>
        public static bool CheckLogisticsNo(int shipCompanyId, string logisticNo,bool isDefault)
        {
            bool result = true;
            //正则表达式
            string res = string.Empty;
            Sys_shipCompany entity = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (entity!=null)
            {
                res = entity.RegMailNo;
            }

            ////例如：(888)|(8888)|(eqwe)
            if (!string.IsNullOrEmpty(res))
            {
                // Newlines are stripped from the stored pattern before matching.
                result = Validator.ValidateCustom(logisticNo, res.Replace("\n",""));
            }
            else//例如运单号格式为空、可以用物流公司算单号着来判断
            {
                // 物流公司名：在单号工具维护里有"物流公司名+数字"的格式，说明有该物流公司的单号算法,
                //若没有，也就无法判断下一个单号是什么，就直接为正确。
                Sys_shipCompany entityLogic = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
                string newDeliveryNo = string.Empty;
                if (entityLogic != null)
                {
                    // Validity here means computing the next number did not throw; the computed
                    // number is discarded. An unknown company id falls through and returns true.
                    return GetLogistNums(entityLogic.Name, logisticNo, "1", out newDeliveryNo,isDefault);
                }
                
            }
            return result;
        }
        /// <summary>
        /// 检验物流单号是否合法
        /// </summary>
        /// <param name="shipCompanyId">物流公司id</param>
        /// <param name="logisticNo">物流单号</param>
        /// <returns></returns>
        public static bool CheckLogisticsNo(int shipCompanyId, string logisticNo)
        {
            // With isDefault false, every carrier name routes to StrNoAdd in GetLogistNums.
            return CheckLogisticsNo(shipCompanyId, logisticNo, false);
        }

    }
}
