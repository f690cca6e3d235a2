// ISearchExpressFeePresenter: written from its implementer SearchExpressFeePresenter.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface ISearchExpressFeePresenter
    {
        IList<ExpressStatisticsData> GetExpressStatisticsData(string startTime, string endTime);
    }
}
