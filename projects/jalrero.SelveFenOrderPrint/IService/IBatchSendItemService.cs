// IBatchSendItemService: the interface that BatchSendItemService implements and its callers use (no part holds it); written from BatchSendItemService's public members.
using System;
using System.Collections.Generic;
using System.Threading;
using jalrero.Common;
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using PelleVio.Domain;
using PelleVio.Request.Order;
using PelleVio.Response.Order;
using System.Windows.Forms;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        System.Drawing.Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
