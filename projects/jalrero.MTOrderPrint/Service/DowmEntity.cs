using jalrero.MTOrderPrint.DbEntity.ViewEntity;

namespace jalrero.MTOrderPrint.Service
{

    /// <summary>
    /// Plain field holder for a download request; state, orderFlag and orderRefund are integer
    /// codes, with the state and flag meanings listed on each field.
    /// </summary>
    public class DowmEntity
    {
        /// <summary>
        /// 下载message
        /// </summary>
        public DownloadMessage Message;

        /// <summary>
        /// 开始时间
        /// </summary>
        public int startTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public int endTime;

        /// <summary>
        /// 0 表示下载所有未打印
        ///1 表示下载所有已打印
        ///2 表示下载未处理 国美为未复核的
        /// </summary>
        public int state;

        /// <summary>
        /// 0 表示下载 包含所有留言备注
        ///1 红色
        ///2 黄色
        ///3 绿色
        ///4 蓝色
        ///5 紫色
        /// </summary>
        public int orderFlag;

        /// <summary>
        /// 退款
        /// </summary>
        public int orderRefund;

        /// <summary>
        /// 订单筛选条件
        /// </summary>
        public OrderConditionEntity OrderCondition;
    }
}
