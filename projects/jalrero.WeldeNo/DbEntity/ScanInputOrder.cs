// ScanInputOrder / ScanInputOrderViewEntity: an order of the order list the tool fetches page by page (OrderListService) and saves
// through OrderListDao.SaveOrderDetail; no part of this tool holds them, written from those callers (JSON names as the properties).
using System.Collections.Generic;

namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 扫描录入的订单
    /// </summary>
    public class ScanInputOrder
    {
        /// <summary>订单号（存为交易号）</summary>
        public string OrderCode { get; set; }
        /// <summary>收货人</summary>
        public string ReceiverName { get; set; }
        /// <summary>收货人电话</summary>
        public string ReceiverPhone { get; set; }
        /// <summary>收货地址：省 市 区 街道，以空格分隔</summary>
        public string ReceiverAddress { get; set; }
        /// <summary>商品名称</summary>
        public string ProductName { get; set; }
        /// <summary>商品编码</summary>
        public string ProductId { get; set; }
    }

    /// <summary>
    /// 一页订单：总数与本页订单
    /// </summary>
    public class ScanInputOrderViewEntity
    {
        public int TotalCount { get; set; }
        public IList<ScanInputOrder> OrderList { get; set; }
    }
}
