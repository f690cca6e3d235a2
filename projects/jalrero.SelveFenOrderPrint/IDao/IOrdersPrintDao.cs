// IOrdersPrintDao: the print store that DownLoadOrderDetailDao and DownloadOfOrderDetailService are given, with the member the download calls
// and the members the delivery-note print calls (no part of this tool holds it or its implementer).
using System.Collections.Generic;
using jalrero.SelveFenOrderPrint.DbEntity;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IOrdersPrintDao : Renrafen.ToolBox.Common.ICommonDaoBase
    {
        string GetShortTitleByOnlineKey(string onlineKey, string skuOnlineKey);
        // The delivery-note print (PrintDeleverBaseService): an order's lines, its sender and the goods' short names.
        IList<Bill_orderProduct> GetBillOrderProducts(int orderId);
        Bill_deliveryAddress GetDeliveryAddress(int id);
        IList<Bill_itemShortName> GetAllShortName();
    }
}
