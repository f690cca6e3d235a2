// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService, written from it (no part holds it).
using JALDATRO.Request;
using JALDATRO.Response;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.Service;
using jalrero.DYDDOrderPrint.IService;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        void DeleteOrderList(string time, int shopid);
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        IList<Bill_order> GetOrderList(string time, int shopid);
        int GetOrderListCount(string time, int shopid);
        void DeleteOrder(object order);
    }
}
