// IBatchEditSalerInfoPresenter: the presenter interface of BatchEditSalerInfoPresenter, written from OrderListPresenter's and BatchEditSalerInfoView's calls, as the Taobao tool's (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        void Dispose();
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
    }
}
