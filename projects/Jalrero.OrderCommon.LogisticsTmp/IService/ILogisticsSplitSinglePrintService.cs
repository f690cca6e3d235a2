/*
 * Service contract for split printing. It exposes most DAO reads and writes but swaps the plain
 * template list for GetDZMDShipTemplate, which takes a sysid. It drops the DAO's product,
 * short-title and single-address lookups, and adds template and logistic-number saves plus two
 * print-completion entries.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.IService
{
    public interface ILogisticsSplitSinglePrintService : IServiceBase
    {
        System.Collections.Generic.IList<Bill_deliveryAddress> GetBillDeliveryAddressesList(int sysid);
        Sys_shop GetShopById(int shopId);
        DataTable GetPeopleByShopId(int sysid);
        DataTable GetShopDefaultByShopId(int shopId, int sysid);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId, int sysid);
        void UpdateShopDefault(Sys_ShopDefault shopDefault, int sysid);
        /// <summary>
        /// Takes the nullable show filter together with the sysid.
        /// </summary>
        List<Sys_shipTemplate> GetDZMDShipTemplate(bool? show,int sysId);
        DataTable GetShowShipCompnay();
        void SaveOrder(IList<Bill_orders> orders, int sysid);
        /// <summary>
        /// Takes orders grouped under string keys, a template, a flag, a second map of the same
        /// shape, the sysid, and a three-level map keyed by string, then int, then string, ending
        /// in int values.
        /// </summary>
        void LogisticsPrintedView(
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp,
            bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList, int sysid,
            Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);
        void UpdateOrderLogisticNo(IList<Bill_orders> listOrder, int sysid);
        void SaveShipTmpLogisticNo(Bill_logisticsNo bill_logisticsNo,int sysid);
        void SaveShipTemplate(IList<Sys_shipTemplate> listShipTemplate, int sysid);
        /// <summary>
        /// Same parameter list and order as LogisticsPrintedView.
        /// </summary>
        void LogisticsPrinted(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, Sys_shipTemplate shipTemp, bool isCaiNiaoPrint, Dictionary<string, IList<Bill_orders>> dicCaiNiaoPrintOrderList,
            int sysId, Dictionary<string, Dictionary<int, Dictionary<string, int>>> OrderItemSplitDic);
        IList<Bill_orderProduct> GetProductsByCode(string orderCode, int sysid);
        Bill_orders GetOrderByOrderCode(string ordercode, int sysid);
        void SaveLogisticsBySql(List<string> sql,int sysid);
    }
}
