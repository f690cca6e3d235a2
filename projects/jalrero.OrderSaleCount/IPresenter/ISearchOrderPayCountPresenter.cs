// ISearchOrderPayCountPresenter: written from its implementer SearchOrderPayCountPresenter.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface ISearchOrderPayCountPresenter
    {
        IList<orderPayData> GetOrderPayData(string startTime, string endTime);
    }
}
