// IBatchEditSellerNotePresenter: the batch seller-note presenter that the order list opens, written from its calls there (no part of this tool holds it or an implementation).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.TalvoVia.View;
using System.Drawing;
using Renrafen.ToolBox.DbEntity;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IPresenter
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
