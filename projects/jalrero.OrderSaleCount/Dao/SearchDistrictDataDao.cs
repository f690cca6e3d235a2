/*
 * Loads the orders for the district statistics: rows with state 0, 1, 2 or 3, isDelete = 0 and a
 * TradeTime strictly between the two bounds.
 */
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Dao
{
    public class SearchDistrictDataDao : CommonBaseDao, ISearchDistrictDataDao, IDaoBase
    {

        public IList<Bill_order> GetDistrictBillOrderData(string startTime,string endTime)
        {

            IList<Bill_order> billorderlist = new List<Bill_order>();
            var filter = string.Empty;
            filter += "(state=2 or state=3 or state=0 or state=1) and ";
            filter += "TradeTime >{0} and TradeTime<{1} and isDelete = 0";
            // The bounds fill placeholders {0} and {1}, and receiverDistrict and
            // receiverDistrictId are passed as the extra column names.
            billorderlist = this.Session.GetEntityListByWhere<Bill_order>(filter, new object[] { startTime, endTime }, new[] { "receiverDistrict", "receiverDistrictId" });
            
            return billorderlist;
        }
    }
}
