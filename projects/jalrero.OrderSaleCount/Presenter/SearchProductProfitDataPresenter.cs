/*
 * Runs two product ranking queries, each under a progress bar. Each public method boxes its
 * arguments into an object array for a private callback, which converts them back by position and
 * calls the service. The result is cast back with as, so a result of an unexpected type comes back
 * as null.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Presenter
{
    public class SearchProductProfitDataPresenter : ISearchProductProfitDataPresenter
    {
        private ISearchProdctProfitDataService _searchProductProfitDataService;

       public SearchProductProfitDataPresenter(ISearchProdctProfitDataService Sevice)
        {
            this._searchProductProfitDataService = Sevice;
        }

        /// <summary>
        /// 获取商品利润排行数据
        /// </summary>
        /// <param name="startTime">统计开始时间</param>
        /// <param name="endTime">统计结束时间</param>
        /// <param name="sysid">结束销售员编号</param>
        /// <param name="condition">where语句</param>
        /// <returns></returns>
        public IList<ProductProfitData> GetProductProfitData(string startTime, string endTime, int sysid, string condition)
        {
            // condition is passed to the service unchanged. Its position in the argument list
            // matters to the callback below.
            return ExcuteUseProgessBar.Excute("查询", GetproductProfofitData, startTime, endTime, sysid,condition) as IList<ProductProfitData>;
        }
        /// <summary>
        /// 获取商品利润排行统计
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetproductProfofitData(params object[] parms)
        {
            // Positions 0 to 3 are start time, end time, sysid and condition, in the order given
            // to Excute. sysid is converted back with DataConvert.ToInt.
            return _searchProductProfitDataService.GetProductProfitData(DataConvert.ToString(parms[0]), DataConvert.ToString(parms[1]), DataConvert.ToInt(parms[2]),DataConvert.ToString(parms[3]));
        }

        /// <summary>
        /// 获取成本比排行
        /// </summary>
        /// <param name="startTime">统计开始时间</param>
        /// <param name="endTime">统计结束时间</param>
        /// <param name="sysid">销售员编号</param>
        /// <returns></returns>
        public IList<ProductScalesSortData> GetProductScalesSortData(string startTime, string endTime, int sysid)
        {
            return ExcuteUseProgessBar.Excute("查询", GetProductScalesSortData, startTime, endTime, sysid) as IList<ProductScalesSortData>;
        }
        /// <summary>
        /// 获取商家编码销售排行
        /// </summary>
        /// <param name="parms"></param>
        /// <returns></returns>
        private object GetProductScalesSortData(params object[] parms)
        {
            // The same unpacking with three positions. Adding an argument to the public method
            // means adding it here at the same position.
            return _searchProductProfitDataService.GetProductScalesSortData(DataConvert.ToString(parms[0]), DataConvert.ToString(parms[1]), DataConvert.ToInt(parms[2]));
        }
    }
}
