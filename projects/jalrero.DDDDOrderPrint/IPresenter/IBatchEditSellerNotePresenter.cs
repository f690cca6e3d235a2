// IBatchEditSellerNotePresenter: the presenter interface of BatchEditSellerNotePresenter, written from it and its callers (OrderListPresenter, BatchEditSellerNoteView) (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IPresenter
{
    public interface IBatchEditSellerNotePresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        bool UploadRemark(Bill_order billOrder);
        void OnUpdateRemark(IList<Bill_order> billOrders);
        void Stop();
        Sys_shop GetSysShop(int shopId);
        System.Drawing.Image GetSysImg(int sysId);
        void Dispose();
    }
}
