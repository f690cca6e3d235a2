// IBatchSendItemPresenter: the presenter interface of BatchSendItemPresenter, written from it and its callers (the order list, BatchSendItemView; no part holds it).
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void SendItem(IList<Bill_order> listOrder);
        void StopSend();
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
    }
}
