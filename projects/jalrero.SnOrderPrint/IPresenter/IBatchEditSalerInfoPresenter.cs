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
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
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
