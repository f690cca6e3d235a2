// IBatchEditSalerInfoPresenter: the interface of the order query tool's BatchEditSalerInfoPresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IBatchEditSalerInfoPresenter
    {
        IChooseSalerPresenter Presenter { get; }
        DialogResult Start(IList<int> orderCodeId, out IList<Bill_order> billOrders);
        void Dispose();
        Sys_shop GetSysShop(int shopId);
        Image GetSysImg(int sysId);
        void OnUpdateAddredd(IList<Bill_order> orderList);
        string Check();
    }
}
