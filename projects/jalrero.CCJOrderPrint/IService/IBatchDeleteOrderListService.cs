// IBatchDeleteOrderListService: the interface of BatchDeleteOrderListService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Threading;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        void DeleteOrder(object order);
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
    }
}
