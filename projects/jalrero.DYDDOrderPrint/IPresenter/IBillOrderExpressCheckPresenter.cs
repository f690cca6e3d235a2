// IBillOrderExpressCheckPresenter: the presenter interface of BillOrderExpressCheckPresenter, written from OrderListPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IBillOrderExpressCheckPresenter
    {
        void Start(IList<Bill_order> orderList);
    }
}
