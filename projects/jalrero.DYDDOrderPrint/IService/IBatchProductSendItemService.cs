// IBatchProductSendItemService: the service interface of BatchProductSendItemService (shipping an order's products one by one), written from it (no part holds it).
using System.Collections.Generic;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBatchProductSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void SendItem(IList<Bill_orderProduct> listOrder);
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string GetSpilitLogisticsNo(string OrderCode);
        string GetSpilitOrderCode(string OrderCode);
        IList<Bill_orderProduct> GetChlidOrderCode(string orderCode);
        IList<Bill_order> GetOrderList(string orderCode);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
    }
}
