/*
 * Presenter contract for paged lists of Bill_LogisticsNoCounts for each sysId. GetTotalPageCount
 * returns the page count and gives the row total through orderCount, GetLogisticsNoCountList loads
 * one page, and other members look up by order code, open a selection view and delete rows.
 */
using Jalrero.API;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;


namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface ILogisticsNoCountPresenter : IPresenterBase
    {
        void Start(int sysId);
        IList<Bill_LogisticsNoCounts> GetLogisticsNoCountList(int sysId, int pageNum);
        int GetTotalPageCount(int sysId, out int orderCount);
        void ShowLogistcsSelect(Bill_LogisticsNoCounts count,int sysId);
        Bill_LogisticsNoCounts GetLogisticsNoCountByOrderCode(int sysId, string orderCode);
        IList<Bill_LogisticsNoCounts> GetLogisticsNoCountByOrderCodeList(string keyWord, int sysId, string logisticsno);
        Bill_orders GetOrderByOrderCode(int sysId,string orderCode);
        /// <summary>
        /// Delete has two overloads: this one also takes an orderCodes string, and the one below
        /// takes only the sysId.
        /// </summary>
        void Delete(int sysId, string orderCodes);
        void Delete(int sysId);

    }
}
