/*
 * Runs the express fee statistics query behind a progress bar, the same way as the district
 * statistics presenter.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.Presenter
{
    public class SearchExpressFeePresenter : ISearchExpressFeePresenter, IPresenterBase
    {
        private IsearchExpressFeeService _searchExpressFeeService;


        public SearchExpressFeePresenter(IsearchExpressFeeService searchExpressService)
	    {
            _searchExpressFeeService=searchExpressService;
	    }

        #region ISearchExpressFeePresenter 成员

        public IList<ExpressStatisticsData> GetExpressStatisticsData(string startTime, string endTime)
        {
            // The result object comes back as IList<ExpressStatisticsData>, or as null when the
            // cast fails.
            return ExcuteUseProgessBar.Excute("查询", new ExcuteDelegate(GetExpressStatisticsData), new object[] { startTime, endTime }) as IList<ExpressStatisticsData>;
        }

        private object GetExpressStatisticsData(params object[] parms)
        {
            // The arguments are unpacked in the order they were packed: start time first, end time
            // second.
            return _searchExpressFeeService.GetExpressStatiSticsData(DataConvert.ToString(parms[0]), DataConvert.ToString(parms[1]));
        }

        #endregion
    }
}
