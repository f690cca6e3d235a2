// IBatchSendItemPresenter: the presenter interface of BatchSendItemPresenter, written from OrderListPresenter's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        DialogResult StartScanCodeView();
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void Dispose();
    }
}
