// IBatchEditSalerInfoPresenter: the batch seller-info presenter that the order list opens, written from its calls there (no part of this tool holds it or an implementation).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.TalvoVia.View;
using jalrero.TalvoVia.IService;
using System.Windows.Forms;
using jalrero.TalvoVia.DbEntity;
using Renrafen.ToolBox.DbEntity;
using System.Drawing;
using Renrafen.ToolBox.Tool;

namespace jalrero.TalvoVia.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        BatchEditSalerInfoView View { get; }
        IChooseSalerPresenter Presenter { get; }
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
        void Dispose();
    }
}
