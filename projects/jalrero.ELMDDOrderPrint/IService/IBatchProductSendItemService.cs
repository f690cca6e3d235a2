// IBatchProductSendItemService: the interface of BatchProductSendItemService (the ship of an order's sub-orders), written from it and
// BatchProductSendItemPresenter (no part holds it).
using System.Collections.Generic;
using System.Drawing;
using jalrero.ELMDDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.ELMDDOrderPrint.IService
{
    public interface IBatchProductSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void SendItem(IList<Bill_orderProduct> listOrderProduct);
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string GetSpilitLogisticsNo(string orderCode);
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_orderProduct> GetOrderProduct(string orderCode);
    }
}
