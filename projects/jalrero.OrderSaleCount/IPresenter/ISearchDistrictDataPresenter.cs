// ISearchDistrictDataPresenter: written from its implementer SearchDistrictDataPresenter.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface ISearchDistrictDataPresenter
    {
        IList<jalrero.OrderSaleCount.DbEntity.DistrictStatisticsData> GetDistrictStatisticsData(string startTime,string endTime);
    }
}
