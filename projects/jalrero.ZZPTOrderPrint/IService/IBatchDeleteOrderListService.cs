// IBatchDeleteOrderListService: the service interface that BatchDeleteOrderListPresenter calls, written from that caller after the Amazon tool's copy (no ZZPT part holds it or an implementer).
using System;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
    }
}
