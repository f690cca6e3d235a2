using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// 打印前获取的数据
    /// </summary>
    public class GetParameterBeforePrint
    {
        /// <summary>
        /// 打印数据
        /// </summary>
        public string PrintData { get; set; }
        /// <summary>
        /// 订单更新集合
        /// </summary>
        public IList<Bill_orders> UpdateOrderList { get; set; }

        /// <summary>
        /// 记录打印保存的集合
        /// </summary>
        public IList<PrintInfoSaveEntity> PrintSaveList { get; set; }
    }
}
