/*
 * Loads the orders counted by state: rows with state 0, 1, 2, 3 or 5, isDelete = 0 and a TradeTime
 * strictly between the two string bounds.
 */
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Dao
{
    public class SearchOrderPayCountDao : CommonBaseDao, ISearchOrderPayCountDao, IDaoBase
    {

        public IList<Bill_order> GetOrderPayCount(string startTime, string endTime)
        {

            IList<Bill_order> billorderlist = new List<Bill_order>();
            var filter = string.Empty;
            filter += "(state=2 or state=3 or state=0 or state=1 or state=5) and ";
            filter += "TradeTime >{0} and TradeTime<{1} and isDelete = 0";
            // The bounds fill placeholders {0} and {1}, and the extra array names only the state
            // column.
            billorderlist = this.Session.GetEntityListByWhere<Bill_order>(filter, new object[] { startTime, endTime }, new[] { "state" });
            return billorderlist;
        }
    }
}
