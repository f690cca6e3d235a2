namespace Jalrero.OrderCommon.PrintInfo.Common.Entity
{
    /// <summary>
    /// 打印信息查询条件
    /// </summary>
    public class PrintInfoEntity
    {
        /// <summary>
        /// 店铺Id -1表示为全部
        /// </summary>
        public int ShopId { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode { get; set; }
        /// <summary>
        /// 面单号
        /// </summary>
        public string LogisticsNo { get; set; }
        /// <summary>
        /// 收件人
        /// </summary>
        public string ReceiverName { get; set; }
        /// <summary>
        /// 收件人电话
        /// </summary>
        public string ReceiverPhone { get; set; }
        /// <summary>
        /// 打印机器（插件打印，网络打印）  -1表示为全部
        /// </summary>
        public string PrintTool { get; set; }
        /// <summary>
        /// 订单来源（订单发货 面单发货） -1表示为全部
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// 物流公司Id -1表示为全部
        /// </summary>
        public string LogisticsCompanyId { get; set; }
        /// <summary>
        /// 批次号
        /// </summary>
        public string BatchNumber { get; set; }
        /// <summary>
        /// 打印时间范围(开始时间)
        /// </summary>
        public string StartPrintTime { get; set; }
        /// <summary>
        /// 打印时间范围(结束时间)
        /// </summary>
        public string EndPrintTime { get; set; }
    }
}
