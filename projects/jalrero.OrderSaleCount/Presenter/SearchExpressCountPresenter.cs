/*
 * Runs the express-count query under a progress bar. The arguments are packed into an object array
 * and passed to a callback, which unpacks them by position and calls the service. The order count
 * comes back through the _orderCount field: the callback's out argument writes it, and the field
 * is read once Excute returns.
 */
using System.Collections.Generic;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Presenter
{
    public class SearchExpressCountPresenter : ISearchExpressCountPresenter
    {
        private int _orderCount;

        private ISearchExpressCountService _searchExpressCountService;

        public SearchExpressCountPresenter(ISearchExpressCountService searchExpressCountService)
        {
            _searchExpressCountService = searchExpressCountService;
        }

        public IList<ExpressCountData> GetExpressCount(out int orderCount, string startTime, string endTime,bool isExpressStatics)
        {
            IList<ExpressCountData> lstExExpressCountData = ExcuteUseProgessBar.Excute("查询", GetExpressCount, startTime, endTime, isExpressStatics) as IList<ExpressCountData>;
            orderCount = _orderCount;
            return lstExExpressCountData;
        }
        private object GetExpressCount(params object[] parms)
        {
            // Positions 0 to 2 must match the order of the arguments given to Excute above. Each
            // one is converted back with DataConvert.
            return _searchExpressCountService.GetExpressCount(out _orderCount, DataConvert.ToString(parms[0]), DataConvert.ToString(parms[1]),DataConvert.ToBoolean(parms[2]));
        }
    }
}
