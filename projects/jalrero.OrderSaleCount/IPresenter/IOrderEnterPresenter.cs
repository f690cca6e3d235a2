// IOrderEnterPresenter: the members that OrderListPresenter calls, after its implementer OrderEnterPresenter.cs (no part holds it; the implementer is left out: it needs Bill_product).
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IOrderEnterPresenter
    {
        bool showEnterView();
        bool showImportView();
    }
}
