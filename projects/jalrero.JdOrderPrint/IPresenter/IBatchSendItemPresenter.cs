// IBatchSendItemPresenter: the presenter interface that OrderListPresenter opens its dialog through, written from its calls (no part of this tool holds it or its presenter).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBatchSendItemPresenter
    {
        void Start(int cannotSendCount, IList<Bill_order> orderList);
        void Start(int cannotSendCount, IList<Bill_order> orderList, bool isBuyerConfirmGoods);
        DialogResult StartScanCodeView();
        string SendSmsMessage(List<SendItemStateEntity> listSendState, IList<Bill_order> orderList, int templateType);
        void Dispose();
    }
}
