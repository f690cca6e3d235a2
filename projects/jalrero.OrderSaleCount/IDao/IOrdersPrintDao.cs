// IOrdersPrintDao: the interface of this tool's OrdersPrintDao (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.LogisticsTmp.Dao;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        LoginsiticsLabelShowEntity LableGetShow(int shipTemplateId);
        IList<Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplateLable> GetTemplateStaticInfos(int shipTemplateId);
        Bill_deliveryAddress GetDeliveryAddress(int deliveryAddressId);
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        string GetShortTitleByOnlineKey(string onlineKey);
        string GetShortTitleByOnlineKey(Bill_orderProduct billProductEnt);
        IList<Bill_itemShortName> GetAllShortName();
        string SelectDzmdPrdInfo(string id);
        Jalrero.OrderCommon.Common.DbEntity.Sys_shipTemplate GetShipTemp(System.Collections.Generic.Dictionary<string, System.Collections.Generic.IList<Bill_order>> dicPrinterNameAndSinglePrint);
    }
}
