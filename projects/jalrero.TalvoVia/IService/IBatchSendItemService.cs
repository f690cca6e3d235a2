// IBatchSendItemService: the service interface of BatchSendItemService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.CommonUtil;
using System.Threading;
using System.Drawing;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.TalvoVia.Common;

namespace jalrero.TalvoVia.IService
{
    public interface IBatchSendItemService
    {
        IList<Bill_order> GetNeedSendItemOrderList(IList<int> listOrderId);
        void UpdateBillOrder(IList<Bill_order> billOrders);
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        Image GetSysImage(int sysId);
        Sys_shop GetShopById(int shopId);
        string GetOrderState(int state);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
