// ShipTemplateDao: the couriers of the ship templates (the order modules' database, Jalrero.OrderCommon.LogisticsTmp) that the ship dialogs list,
// and the couriers of this platform's express sorting strategy (快递分拣策略, Jalrero.OrderCommon.DzmdInfo's bill_shipSorting) that
// OrderListService lists; no part of this tool holds it, written after the Pinduoduo tool's (part 124) with the members this tool calls.
using System.Data;
using jalrero.ELMDDOrderPrint.Common;
using jalrero.ELMDDOrderPrint.IDao;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.ELMDDOrderPrint.Dao
{
    public class ShipTemplateDao : IShipTemplateDao
    {
        /// <summary>
        /// 显示的物流公司（Shipcompanyid, Shipcompanyname），公司Id为整数：发货窗口的快递列按订单的整数公司Id选中它
        /// </summary>
        public DataTable GetShowShipCompnay()
        {
            DataTable companies = new Jalrero.OrderCommon.LogisticsTmp.Dao.ShipTemplateDao().GetShowShipCompnay();
            DataTable shown = companies.Clone();
            shown.Columns["Shipcompanyid"].DataType = typeof(int);
            foreach (DataRow row in companies.Rows)
            {
                shown.ImportRow(row);
            }
            return shown;
        }

        /// <summary>
        /// 本平台快递分拣策略中的物流公司（shipCompanyId）
        /// </summary>
        public DataTable GetCompanyIds()
        {
            return new ShipSortingDao { SysId = SysHelper.CurrSysId }.GetCompanyIds(SysHelper.CurrSysId);
        }
    }
}
