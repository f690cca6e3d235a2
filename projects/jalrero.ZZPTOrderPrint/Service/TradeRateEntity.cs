using System.Collections.Generic;

namespace jalrero.ZZPTOrderPrint.Service
{
    /// <summary>
    /// 评价
    /// </summary>
    public class TradeRateEntity
    {
        /// <summary>
        /// 订单列表
        /// </summary>
        public IList<global::jalrero.ZZPTOrderPrint.DbEntity.Bill_order> listOrder { get; set; }

        /// <summary>
        /// 评价层次
        /// </summary>
        public global::jalrero.ZZPTOrderPrint.DbEntity.AppraiseLevelEnum level { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// An empty constructor lets callers create the object first and set its properties
        /// afterwards.
        /// </summary>
        public TradeRateEntity()
        { 
        }
    }
   
}
