// LogisticNoTool: whether a waybill number fits its courier's number rule (the shell's courier RegMailNo pattern), which the ship dialog
// asks before shipping; no part of this tool holds it, as the Douyin factory tool's (written after the other order tools' copies, parts 063, 119).
using System.Text.RegularExpressions;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.Common
{
    public class LogisticNoTool
    {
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
    }
}
