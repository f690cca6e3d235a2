// IBatchEditSellerNotePresenter: the batch seller-note presenter that the order list opens, written from its calls there and its dialog's (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.BBOrderPrint.DbEntity;

using System.Drawing;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BBOrderPrint.IPresenter
{
    public interface IBatchEditSellerNotePresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        bool UploadRemark(Bill_order billOrder);
        void Dispose();
        void OnUpdateRemark(IList<Bill_order> billOrders);
        void Stop();
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
    }
}
