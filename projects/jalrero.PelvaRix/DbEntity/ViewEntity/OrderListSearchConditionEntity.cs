namespace jalrero.PelvaRix.DbEntity.ViewEntity
{
    using System.Collections.Generic;

    /// <summary>
    /// 订单列表查询条件
    /// </summary>
    public class OrderListSearchConditionEntity
    {
        /// <summary>
        /// 店铺id
        /// </summary>
        public int shopId { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int orderState { get; set; }

        /// <summary>
        /// 打印状态
        /// </summary>
        public int printState { get; set; }

        /// <summary>
        /// 查询关键字
        /// </summary>
        public string keyWord { get; set; }

        /// <summary>
        /// 订单时间范围
        /// </summary>
        public int orderTimeValue { get; set; }

        /// <summary>
        /// 排序方式
        /// </summary>
        public int sortingStyle { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public int pageNum { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string message { get; set; }

        /// <summary>
        /// 是否合并  1 合并    0 不合并
        /// </summary>
        public int unite { get; set; }

        /// <summary>
        /// 合并时的排序方式   0 默认方式，按信息排    1  按信息名排序
        /// </summary>
        public string combinationSort { get; set; }

        /// <summary>
        /// 快递公司Id
        /// </summary>
        public int shipCompanyId { get; set; }

        /// <summary>
        /// 信息名
        /// </summary>
        public string infoName { get; set; }

        /// <summary>
        /// 省份
        /// </summary>
        public Dictionary<bool, string> dicProvinceId { get; set; }
    }
}
