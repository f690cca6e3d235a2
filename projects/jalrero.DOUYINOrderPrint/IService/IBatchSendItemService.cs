// IBatchSendItemService: the service interface of BatchSendItemService, written from it (no part holds it).
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.IService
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
        jalrero.DOUYINOrderPrint.Service.BatchSendItemService.ChangeAddress SerializeAddress(string Receiver, string Name, string Tel);
    }
}
