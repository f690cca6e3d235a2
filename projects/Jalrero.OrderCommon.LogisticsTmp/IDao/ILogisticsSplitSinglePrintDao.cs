/*
 * Data-access contract for split printing. It reads delivery addresses, shops, shop defaults, ship
 * templates, companies, orders and their products, and it writes orders, logistic numbers and raw
 * SQL. Nearly every member is scoped by a sysid argument.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.LogisticsTmp.DbEntity;
using System.Data;
using Renrafen.ToolBox.DbEntity;

namespace Jalrero.OrderCommon.LogisticsTmp.IDao
{
    public interface ILogisticsSplitSinglePrintDao : IDaoBase
    {
        System.Collections.Generic.IList<Bill_deliveryAddress> GetBillDeliveryAddressesList(int sysid);
        Sys_shop GetShopById(int shopId);
        DataTable GetPeopleByShopId(int sysid);
        DataTable GetShopDefaultByShopId(int shopId, int sysid);
        Bill_deliveryAddress GetDefaultAddressByShopId(int shopId, int sysid);
        void UpdateShopDefault(Sys_ShopDefault shopDefault, int sysid);
        /// <summary>
        /// Unlike most members here, takes no sysid argument, only the nullable show filter.
        /// </summary>
        List<Sys_shipTemplate> GetAllShipTemplate(bool? show);
        DataTable GetShowShipCompnay();
        void SaveOrder(System.Collections.Generic.IList<Bill_orders> orders,int sysid);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId, int sysid);
        string GetShortTitleByOnlineKey(string onlineKey,int sysid);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId, int sysid);
        void UpdateOrderLogisticNo(IList<Bill_orders> listOrder, int sysid);
        IList<Bill_orderProduct> GetProductsByCode(string orderCode, int sysid);
        Bill_orders GetOrderByOrderCode(string ordercode, int sysid);
        /// <summary>
        /// Receives prebuilt SQL text as a list of statements, together with the sysid.
        /// </summary>
        void SaveLogisticsBySql(List<string> sql, int sysid);
    }
}
