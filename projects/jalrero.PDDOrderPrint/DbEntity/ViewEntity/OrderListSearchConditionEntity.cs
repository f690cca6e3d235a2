/*
 * Carries order-list filter inputs (shop, order state, print state, keyword, time choice, sort
 * style, page, carrier and province selection) as plain settable properties with no logic. Because
 * dicProvinceId is keyed by bool, it can hold at most two entries.
 */
using System.Collections.Generic;

namespace jalrero.PDDOrderPrint.DbEntity.ViewEntity
{
    public class OrderListSearchConditionEntity
    {
        public int shopId { get; set; }

        public int orderState { get; set; }

        public int printState { get; set; }

        public string keyWord { get; set; }

        public int orderTimeValue { get; set; }

        public int sortingStyle { get; set; }

        public int pageNum { get; set; }

        public string message { get; set; }

        public int unite { get; set; }

        /// <summary>
        /// 输入框中的组合条件
        /// </summary>
        public string combinationSort { get; set; }

        /// <summary>
        /// 物流公司ID
        /// </summary>
        public int shipCompanyId { get; set; }

        /// <summary>
        /// 信息名称
        /// </summary>
        public string infoName { get; set; }

        /// <summary>
        /// 根据省查询订单
        /// </summary>
        public Dictionary<bool, string> dicProvinceId { get; set; }
    }
}
