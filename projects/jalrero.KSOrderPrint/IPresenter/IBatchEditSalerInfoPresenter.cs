// IBatchEditSalerInfoPresenter: the interface of BatchEditSalerInfoPresenter (the MT tool's copy; no KS part holds it), as the MT tool's interface has it.
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;

namespace jalrero.KSOrderPrint.IPresenter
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
