// Written from its callers (PrintInfoDao.GetPrintInfoList, the e-waybill printing of DzmdInfo): one printed e-waybill to be kept as a print record.
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.PrintInfo.Common.Entity
{
    /// <summary>
    /// 打印信息保存数据：打印的订单、商品和发给打印组件的数据
    /// </summary>
    public class PrintInfoSaveEntity
    {
        /// <summary>
        /// 打印的订单
        /// </summary>
        public Bill_orders BillOrder { get; set; }
        /// <summary>
        /// 订单的商品
        /// </summary>
        public IList<Bill_product> BillProductList { get; set; }
        /// <summary>
        /// 打印组件
        /// </summary>
        public string PrintTool { get; set; }
        /// <summary>
        /// 面单来源
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// 面单宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 面单高度
        /// </summary>
        public int Height { get; set; }
        /// <summary>
        /// 发给打印组件的面单数据
        /// </summary>
        public string PrintData { get; set; }
    }
}
