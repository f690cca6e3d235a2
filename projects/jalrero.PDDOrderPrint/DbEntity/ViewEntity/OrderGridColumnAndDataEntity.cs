using System.Collections.Generic;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    /// <summary>
    /// Everything the order grid needs in one call: column layout, order rows and merge data.
    /// </summary>
    public class OrderGridColumnAndDataEntity
    {
        /// <summary>
        /// 订单列表顺序
        /// </summary>
        public IList<Bill_gridColumn> billGridColumnList { get; set; }
        /// <summary>
        /// 订单列表顺序
        /// </summary>
        public IList<Bill_column> billColumnList { get; set; }
        /// <summary>
        /// 页面所需的数据集合
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }
        /// <summary>
        /// 订单合并
        /// </summary>
        public Dictionary<string, string> dicUnite { get; set; }
        /// <summary>
        /// 订单是服务合并(true:合并;false:不合并)
        /// </summary>
        public bool Unite { get; set; }
    }
}
