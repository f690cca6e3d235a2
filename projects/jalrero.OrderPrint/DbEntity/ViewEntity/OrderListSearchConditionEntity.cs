/*
 * Carries order-list search filters and paging. Shop, order state and print state use -1 for
 * "all", alongside keyword, time value, sort style, page number, merge flag, sort string, shipping
 * company id and a province dictionary. All ints start at 0, so a fresh instance means shop 0,
 * order state 0 and print state 0 (not printed) rather than "all". Callers must set -1 explicitly.
 */
using System;
using System.Collections.Generic;

namespace jalrero.OrderPrint.DbEntity.ViewEntity
{
    public class OrderListSearchConditionEntity
    {
        /// <summary>
        ///要搜索的店铺Id  -1代表全部店铺
        /// </summary>
        public int shopId
        {
            get;
            set;
        }
        /// <summary>
        /// 订单状态 -1代表全部
        /// </summary>
        public int orderState
        {
            get;
            set;
        }
        /// <summary>
        /// 打印状态 -1代表全部 0代表未打印 1代表已打印
        /// </summary>
        public int printState
        {
            get;
            set;
        }
        /// <summary>
        /// 关键词字段  String.Empty代表空
        /// </summary>
        public string keyWord
        {
            // Per the comment above, an empty keyword is String.Empty, but an unset one is null.
            get;
            set;
        }

        /// <summary>
        /// 订单下载时间值
        /// </summary>
        public int orderTimeValue
        {
            get;
            set;
        }

        /// <summary>
        /// 搜索后排序方式
        /// </summary>
        public int sortingStyle
        {
            get;
            set;
        }
        /// <summary>
        /// 请求页码
        /// </summary>
        public int pageNum
        {
            get;
            set;
        }

        /// <summary>
        /// 订单列表信息
        /// </summary>
        public string message
        {
            get;
            set;
        }

        /// <summary>
        ///表示要搜索的是统一销售单号
        /// </summary>
        public int unite
        {
            get;
            set;
        }

        public string combinationSort
        {
            get;
            set;
        }

        public int shipCompanyId
        {
            get;
            set;
        }

        /// <summary>
        /// Keyed by bool, so it holds at most two entries: one for true and one for false.
        /// </summary>
        public Dictionary<bool, string> dicProvinceId
        {
            get;
            set;
        }
    }
}
