// IBatchEditSellerNotePresenter: the presenter interface of BatchEditSellerNotePresenter, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;

namespace jalrero.PDDOrderPrint.IPresenter
{
    public interface IBatchEditSellerNotePresenter
    {
        DialogResult Start(IList<int> orderCode, out IList<Bill_order> billOrders);
        DialogResult Start(IList<Bill_order> billOrdersList);
        void OnUpdateRemark( IList<Bill_order> billOrders);
        void Stop();
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        bool UploadRemark(Bill_order billOrder );
        void Dispose();
    }
}
