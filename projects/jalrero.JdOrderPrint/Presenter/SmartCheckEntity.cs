using jalrero.JdOrderPrint.DbEntity;
using System.Collections.Generic;
using Top.Api.Domain;


namespace jalrero.JdOrderPrint.Presenter
{
    /// <summary>
    /// 获取订单智能审单错单对象列表
    /// </summary>
    public class SmartCheckEntity
    {
        /// <summary>
        /// 错单
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }
        /// <summary>
        /// 修改标记的数据结构集
        /// </summary>
        public Dictionary<Bill_order, bool> DicList { get; set; }
        /// <summary>
        /// 订单对应的物流伙伴实体
        /// </summary>
        public Dictionary<Bill_order, LogisticsPartner> DicInfo { get; set; }
        /// <summary>
        /// 该订单对应的出错原因
        /// </summary>
        public Dictionary<Bill_order, string> DicReason { get; set; }
        /// <summary>
        /// 错单个数
        /// </summary>
        public int wrongNums { get; set; }
    }
}
