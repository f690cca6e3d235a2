// IBatchSendItemService: the interface of BatchSendItemService, written from its implementer (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.CommonUtil;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Threading;
using System.Drawing;
using JALDATRO.Request.IOP;
using JALDATRO.Response.IOP;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Newtonsoft.Json;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string ScanCodeSendItem(Bill_order order);
    }
}
