using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.DbEntity.ViewEntity
{
    /*实体信息：订单表格列&订单数据 组合实体
     * 用于远程传递：订单信息的表格列&数据
     */
    public class OrderGridColumnAndDataEntity
    {
        /// <summary>
        /// 表格所需列（如果是合并订单 则包含包含 分拆，合并的列）
        /// </summary>
        public IList<Bill_gridColumn> billGridColumnList { get; set; }

        /// <summary>
        /// 表格所需列的列头
        /// </summary>
        public IList<Bill_column> billColumnList { get; set; }

        /// <summary>
        /// 满足表格所需列的订单实体对象
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }

        /// <summary>
        /// 合并字典
        /// </summary>
        public Dictionary<string, string> dicUnite { get; set; }

        /// <summary>
        /// 是否已经合并订单
        /// </summary>
        public bool Unite { get; set; }
    }
}
