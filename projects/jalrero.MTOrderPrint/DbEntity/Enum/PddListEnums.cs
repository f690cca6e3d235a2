// The enums and their text getters that this tool's OrderListPresenter fills its list filters with (RemarkColorEnum, RefundStateEnum,
// SubSystemType); no part holds this tool's. The remark colours follow the other order tools' copies (108_jalreroOrderPrintDbEntity), with
// All for their None; the refund states are the list's refund filter values; SubSystemType.PDD is Pinduoduo's platform id (26, as _sysId).
namespace jalrero.MTOrderPrint.DbEntity.Enum
{
    public enum RemarkColorEnum
    {
        All = -1,
        Gray = 0,
        Red = 1,
        Yellow = 2,
        Green = 3,
        Blue = 4,
        Purple = 5,
        // the sixth flag of this tool's order list
        Orange = Purple
    }

    public class RemarkColorGetter
    {
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            switch (color)
            {
                case RemarkColorEnum.All: return "全部备注颜色";
                case RemarkColorEnum.Gray: return "灰色";
                case RemarkColorEnum.Red: return "红色";
                case RemarkColorEnum.Yellow: return "黄色";
                case RemarkColorEnum.Green: return "绿色";
                case RemarkColorEnum.Blue: return "蓝色";
                case RemarkColorEnum.Purple: return "紫色";
                default: return "";
            }
        }
    }

    public enum RefundStateEnum
    {
        All = -1,
        ApplyRefund = 0,
        WaitSellerReceive = 1,
        Refunding = 2,
        Close = 3,
        Refunded = 4,
        ApplyReject = 6,
        // the names this tool's order list uses for its refund filter
        None = All,
        Behavior = ApplyRefund,
        Other = WaitSellerReceive,
        Process = Refunding,
        Closed = Close,
        Completed = Refunded,
        Refused = ApplyReject
    }

    public class RefundStateGetter
    {
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            switch (refundState)
            {
                case RefundStateEnum.All: return "无退款";
                case RefundStateEnum.ApplyRefund: return "买家申请退款";
                case RefundStateEnum.WaitSellerReceive: return "等待卖家收货";
                case RefundStateEnum.Refunding: return "退款处理中";
                case RefundStateEnum.Close: return "退款关闭";
                case RefundStateEnum.Refunded: return "退款成功";
                case RefundStateEnum.ApplyReject: return "卖家拒绝退款";
                default: return "";
            }
        }

        /// <summary>
        /// 通过退款状态值获取退款状态名称（订单列表的退款列）
        /// </summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            return GetRefundStateByEnum((RefundStateEnum)refundState);
        }
    }

    public enum SubSystemType
    {
        PDD = 26
    }
}
