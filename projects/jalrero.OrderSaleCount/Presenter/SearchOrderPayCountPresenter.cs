/*
 * Looks up order payment data for a start and end time, running the service query under a progress
 * bar.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Presenter
{
    public class SearchOrderPayCountPresenter : ISearchOrderPayCountPresenter
    {
        private ISearchOrderPayCountService _searchOrderPayCountService;

        public SearchOrderPayCountPresenter(ISearchOrderPayCountService searchOrderPayCountService)
        {
            _searchOrderPayCountService = searchOrderPayCountService;
        }

        public IList<orderPayData> GetOrderPayData(string startTime, string endTime)
        {
            // The private overload is passed as the work delegate with both times as arguments;
            // the result is cast with as, so a result of any other type comes back as null.
            return ExcuteUseProgessBar.Excute("查询", GetOrderPayData, startTime, endTime) as IList<orderPayData>;
        }

        private object GetOrderPayData(params object[] parms)
        {
            return _searchOrderPayCountService.GetOrderPayData(DataConvert.ToString(parms[0]),
                DataConvert.ToString(parms[1]));
        }
    }
}
