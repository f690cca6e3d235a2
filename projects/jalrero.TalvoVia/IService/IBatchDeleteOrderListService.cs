// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using jalrero.TalvoVia.IDao;
using jalrero.TalvoVia.DbEntity;
using Renrafen.CommonUtil;
using System.Threading;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IService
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
