// IBearkOrderSplitPresenter: the presenter interface of BearkOrderSplitPresenter, written from its calls in OrderListPresenter (no part of this tool holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.DbEntity;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.IPresenter
{
    public interface IBearkOrderSplitPresenter
    {
        void Start(IList<Bill_orderProduct> Products);
        void SplitProduct(IList<Bill_orderProduct> ProductList);
    }
}
