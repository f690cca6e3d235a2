// IBatchDeleteOrderService: written from its implementer (BatchDeleteOrderService.cs): its public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using jalrero.VPHOrderPrint.DbEntity.Enum;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IBatchDeleteOrderService
    {
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
        void DeleteOrder(object order);
        void Delete(IList<int> orderCode);
        event ProgressSelectOrderChanged CheckProgressChanged;
        event DeleteSelectOrderFinished UpdateFinished;
    }
}
