// IBatchProductSendItemService: the service interface of BatchProductSendItemService, written from it (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Threading;
using System;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.IService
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
