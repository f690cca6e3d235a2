// IBatchEditSalerInfoPresenter: no part of this tool holds it; written after the Taobao order tool's IBatchEditSalerInfoPresenter (projects/jalrero.OrderPrint/IPresenter/IBatchEditSalerInfoPresenter.cs), in this tool's namespace.
// IBatchEditSalerInfoPresenter: the presenter interface of BatchEditSalerInfoPresenter, written from it and its callers (no part holds it).
using DevExpress.XtraEditors;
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
    public interface IBatchEditSalerInfoPresenter
    {
        IChooseSalerPresenter Presenter { get; }
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
        void Dispose();
    }
}
