/*
 * Runs the district statistics query for a start and end time behind a progress bar. The public
 * method wraps the private worker in ExcuteUseProgessBar.Excute and casts the returned object back
 * to a typed list.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.View;
using jalrero.OrderSaleCount.IView;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.Common;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;

namespace jalrero.OrderSaleCount.Presenter
{
    public class SearchDistrictDataPresenter : jalrero.OrderSaleCount.IPresenter.ISearchDistrictDataPresenter, IPresenterBase
    {
        private ISearchDistrictDataService _searchDistrictStatisticsService;


        public SearchDistrictDataPresenter( ISearchDistrictDataService sevice)
	    {
            _searchDistrictStatisticsService=sevice;
	    }

        #region ISearchDistrictDataPresenter 成员

        public IList<jalrero.OrderSaleCount.DbEntity.DistrictStatisticsData> GetDistrictStatisticsData(string startTime,string endTime)
        {
            // The "查询" label and the two times go to Excute, which runs the private overload with
            // the times as its argument array; the as cast gives null when the result is not this
            // list type.
            return ExcuteUseProgessBar.Excute("查询", new ExcuteDelegate(GetDistrictStatisticsData), new object[] { startTime, endTime }) as IList<jalrero.OrderSaleCount.DbEntity.DistrictStatisticsData>;
        }

        private object GetDistrictStatisticsData(params object[] parms)
        {
            // DataConvert.ToString turns each boxed argument back into text; the order is start,
            // then end.
            return _searchDistrictStatisticsService.GetDistrictStatisticsData(DataConvert.ToString(parms[0]), DataConvert.ToString(parms[1]));
        }
        #endregion
    }
}
