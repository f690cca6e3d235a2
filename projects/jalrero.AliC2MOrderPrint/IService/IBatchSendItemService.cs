// IBatchSendItemService: written from its implementer BatchSendItemService (its public members).
using System;
using System.Collections.Generic;
using System.Drawing;
using DalreTro;
using DalreTro.Request;
using Jalrero.OrderCommon.Common;
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IService;
using IBatchEditPrintInfoDao = jalrero.AliC2MOrderPrint.IDao.IBatchEditPrintInfoDao;
using IBatchSendItemDao = jalrero.AliC2MOrderPrint.IDao.IBatchSendItemDao;
using IBatchSendItemService = jalrero.AliC2MOrderPrint.IService.IBatchSendItemService;
using System.Threading;
using IOrderListService = jalrero.AliC2MOrderPrint.IService.IOrderListService;
using IBatchSendSubItemDao = jalrero.AliC2MOrderPrint.IDao.IBatchSendSubItemDao;
using Jalrero.OrderCommon.DzmdInfo;
using jalrero.DbEntity;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.AliC2MOrderPrint.IService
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
        string ScanCodeSendItem(Bill_order order);
    }
}
