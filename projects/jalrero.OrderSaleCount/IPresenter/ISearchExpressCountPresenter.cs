// ISearchExpressCountPresenter: written from its implementer SearchExpressCountPresenter.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface ISearchExpressCountPresenter
    {
        IList<ExpressCountData> GetExpressCount(out int orderCount, string startTime, string endTime,bool isExpressStatics);
    }
}
