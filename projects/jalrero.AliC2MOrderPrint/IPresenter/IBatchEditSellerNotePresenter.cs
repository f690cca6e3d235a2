// IBatchEditSellerNotePresenter: no part of this tool holds it; written after the Taobao order tool's IBatchEditSellerNotePresenter (projects/jalrero.OrderPrint/IPresenter/IBatchEditSellerNotePresenter.cs), in this tool's namespace.
// IBatchEditSellerNotePresenter: the presenter interface of BatchEditSellerNotePresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;

namespace jalrero.AliC2MOrderPrint.IPresenter
{
    public interface IBatchEditSellerNotePresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        void OnUpdateRemark( IList<Bill_order> billOrders);
        void Stop();
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        bool UploadRemark(Bill_order billOrder );
        void Dispose();
    }
}
