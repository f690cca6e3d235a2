// ISearchProductProfitDataPresenter: written from its implementer SearchProductProfitDataPresenter.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface ISearchProductProfitDataPresenter
    {
        IList<ProductProfitData> GetProductProfitData(string startTime, string endTime, int sysid, string condition);
        IList<ProductScalesSortData> GetProductScalesSortData(string startTime, string endTime, int sysid);
    }
}
