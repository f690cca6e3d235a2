// IBatchDeleteOrderListService: the service interface of BatchDeleteOrderListService, written from it and its caller BatchDeleteOrderListPresenter (no part holds it).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IBatchDeleteOrderListService
    {
        event ProgressChanged CheckProgressChanged;
        event DeleteFinished UpdateFinished;
        IList<Bill_order> GetOrderList(string time);
        void DeleteOrderList(IList<Bill_order> billOrdersList);
        void Stop();
    }
}
