// IBatchSendItemService: the service interface of BatchSendItemService, written from it and its caller BatchSendItemPresenter (no part holds it).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IBatchSendItemService
    {
        event SendItemProgressChanged SendItemProgressChanged;
        event SendItemFinished SendItemFinished;
        void SendItem(IList<Bill_order> listOrder);
        void Stop();
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
    }
}
