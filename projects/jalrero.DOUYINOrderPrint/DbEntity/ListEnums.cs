// The enums and getters of this tool's order list (search conditions, grid columns, notices), written from their callers (OrderListPresenter,
// OrderListView, DistributeOrderView, the daos, ExportOrderDao); no part of any tool holds these members. Values are the ones the callers store or compare:
// print state -1/0/1 as the Dao's condition, unite -1 (the list's "not filtered") / 0 / 1, the SMS module's template types 2 and 3,
// Douyin's pay_type 0 (货到付款), the order states of OrderStateEnum that the list's EnumOrderState names stand for.
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.DbEntity.Enum
{
    public enum PrintStateEnum
    {
        全部打印状态 = -1,
        快递单未打印 = 0,
        快递单已打印 = 1
    }

    public enum RemarkColorEnum
    {
        全部 = -1,
        灰色 = 0,
        白色 = 1,
        紫色 = 2,
        绿色 = 3,
        蓝色 = 4,
        黄色 = 5
    }

    public enum PayTypeEnum
    {
        货到付款 = 0,
        线上支付 = 1,
        货到付款_上门自提 = 2,
        款到发货_上门自提 = 3
    }

    public enum RefundStateEnum
    {
        全部 = -1,
        买家已经申请退款等待卖家同意 = 0,
        卖家不同意协议等待买家修改 = 1,
        卖家已经同意退款等待买家退货 = 2,
        买家已经退货等待卖家确认收货 = 3,
        退款成功 = 4,
        退款关闭 = 5,
        卖家拒绝退款 = 6,
        卖家不同意协议买卖家重新协商后回到退款处理 = 7
    }

    public enum ShippingTypeEnum
    {
        DoNotTransport = 0,
        SellerBear = 1,
        Surface = 2,
        Express = 3,
        EMS = 4
    }

    public enum OrderShippingTypeEnum
    {
        NotConveyance = ShippingTypeEnum.DoNotTransport,
        Post = ShippingTypeEnum.SellerBear,
        EmbedConvenyance = ShippingTypeEnum.Surface,
        OrdinaryExpress = ShippingTypeEnum.Express,
        EmsPost = ShippingTypeEnum.EMS
    }

    public enum UniteEnum
    {
        全部 = -1,
        无 = 0,
        合并 = 1
    }

    public enum SmsTemplateTypeEnum
    {
        发货提醒 = 2,
        好评提醒 = 3
    }

    public enum ShowTimeEnum
    {
        十 = 10
    }

    public enum RollingMsgEnum
    {
        订单列表 = 1
    }

    public enum EnumOrderState
    {
        WaitingForSendGoods = OrderStateEnum.等待发货,
        PayOrderNoSendGoods = OrderStateEnum.部分发货,
        DuYunAudit = OrderStateEnum.部分发货,
        WaitingForAudit = OrderStateEnum.厂家待发货
    }

    public enum EnumLogisticsType
    {
        ZhiDingWuLiu = 0,
        WuXuWangDan = 1
    }

    public enum DistrStateEnum
    {
        None = 0,
        Success = 1
    }

    public class PrintStateGetter
    {
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            return printState.ToString();
        }
    }

    public class RemarkColorGetter
    {
        public static string GetRemarkColorByEnum(RemarkColorEnum color)
        {
            return color == RemarkColorEnum.全部 ? "全部旗帜" : color.ToString();
        }
    }

    public class PayTypeGetter
    {
        public static string GetOrderStateByEnum(PayTypeEnum payType)
        {
            return payType.ToString().Replace("_", "/");
        }

        /// <summary>
        /// 平台的支付方式：0 货到付款，其余为线上支付
        /// </summary>
        public static string GetOrderStateNameByValue(int payTypeValue)
        {
            return GetOrderStateByEnum(payTypeValue == (int)PayTypeEnum.货到付款 ? PayTypeEnum.货到付款 : PayTypeEnum.线上支付);
        }
    }

    public class RefundStateGetter
    {
        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            return refundState == RefundStateEnum.全部 ? "全部退款状态" : refundState.ToString();
        }

        /// <summary>
        /// 商品的退款状态（-1 或未知：无退款）
        /// </summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            return System.Enum.IsDefined(typeof(RefundStateEnum), refundState) && refundState != (int)RefundStateEnum.全部
                ? ((RefundStateEnum)refundState).ToString() : "无退款";
        }
    }

    public class ShippingTypeGetter
    {
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            switch (shipingType)
            {
                case ShippingTypeEnum.DoNotTransport: return "无需物流";
                case ShippingTypeEnum.SellerBear: return "卖家包邮";
                case ShippingTypeEnum.Surface: return "平邮";
                case ShippingTypeEnum.Express: return "快递";
                case ShippingTypeEnum.EMS: return "EMS";
                default: return "";
            }
        }
    }

    public class DistrStateGetter
    {
        public static string GetDistrStateByState(int distrState)
        {
            return distrState == (int)DistrStateEnum.Success ? "已分配" : "待分配";
        }
    }
}
