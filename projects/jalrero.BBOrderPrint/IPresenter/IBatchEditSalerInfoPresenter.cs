// IBatchEditSalerInfoPresenter: the batch seller-info presenter that the order list opens, written from its calls there and its dialog's (BatchEditSalerInfoView, after the Amazon tool's interface); no part of this tool holds it.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        void Dispose();
        Renrafen.ToolBox.DbEntity.Sys_shop GetSysShop(int shopId);
        System.Drawing.Image GetSysImg(int sysId);
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
    }
}
