// IBatchSendItemPresenter: the 发货 dialog presenter that OrderListPresenter opens (its implementer BatchSendItemPresenter is written beside it; no part holds either), written from OrderListPresenter's calls.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.CaiGouDan.DbEntity;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        string SendSmsMessage(IList<Bill_order> sendedList, IList<Bill_order> orderList, int templateType);
    }
}
