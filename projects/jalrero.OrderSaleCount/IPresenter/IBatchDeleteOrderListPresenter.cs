// IBatchDeleteOrderListPresenter: written from its implementer BatchDeleteOrderListPresenter.cs (no part holds it; its View, BatchDeleteOrderListView, is in no part and the implementer is left out).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IBatchDeleteOrderListPresenter
    {
        void Start();
        void Stop();
        void OnDeleteOrderList(string deadLineTime,int shopid);
        void Dispose();
        IList<BeanWithImg> GetShop();
    }
}
