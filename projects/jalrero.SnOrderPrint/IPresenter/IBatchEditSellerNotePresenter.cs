// IBatchEditSellerNotePresenter: written from its implementer (BatchEditSellerNotePresenter.cs): its public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IBatchEditSellerNotePresenter
    {
        BatchEditSellerNoteView View { get; }
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateRemark(IList<Bill_order> billOrders);
        void Stop();
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        bool UploadRemark(Bill_order billOrder);
        void Dispose();
    }
}
