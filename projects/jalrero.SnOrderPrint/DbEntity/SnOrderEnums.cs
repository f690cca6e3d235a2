// The Suning tool's stored order values (no Suning part holds them), written from the download's conversions (DownloadOfSnOrderDetailDao:
// order state, refund state, appraisal, shipping way) and the order list's tests of them; the values are those that OrderListDao's state
// filters read (bill_order.state 0 待付款, 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭, 5 退款中, 6 部分发货).
namespace jalrero.SnOrderPrint.DbEntity
{
    /// <summary>订单状态（苏宁 5/10/20/21/30/40 转换后存入 bill_order.state）</summary>
    public enum OrderState
    {
        WaitBuyerPay = 0,
        WaitSendGoods = 1,
        WaitBuyerReceive = 2,
        Success = 3,
        Closed = 4,
        Replenish = 6
    }

    /// <summary>订单列表判断用的状态名（未付款、已付款待发货、已发货）</summary>
    public enum OrderStatus
    {
        WFK = OrderState.WaitBuyerPay,
        YFK = OrderState.WaitSendGoods,
        SENDED = OrderState.WaitBuyerReceive
    }

    /// <summary>退款状态（bill_orderProduct.refundState；-1 无退款）</summary>
    public enum RefundState
    {
        WaitSellerAgree = 0,
        WaitBuyerSend = 1,
        WaitSellerReceive = 2,
        RefundSuccess = 3,
        RefundClosed = 4,
        WaitBuyerModify = 5
    }

    /// <summary>评价状态</summary>
    public enum AppraiseState
    {
        NonAppraise = 0,
        BuyerPositive = 1,
        SellerPositive = 2,
        Neutral = 3
    }

    /// <summary>配送方式（bill_order.shippingType）</summary>
    public enum OrderShipWayType
    {
        FreeShipping = 1,
        SelfPickup = 2,
        CommonExpress = 3,
        EMS = 4,
        VirtualDelivery = 0
    }

    /// <summary>配送方式的名称</summary>
    public enum ShippingTypeEnum
    {
        VirtualDelivery = OrderShipWayType.VirtualDelivery,
        FreeShipping = OrderShipWayType.FreeShipping,
        SelfPickup = OrderShipWayType.SelfPickup,
        CommonExpress = OrderShipWayType.CommonExpress,
        EMS = OrderShipWayType.EMS
    }

    public class ShippingTypeGetter
    {
        public static string GetShipingTypeByCode(ShippingTypeEnum shipingType)
        {
            switch (shipingType)
            {
                case ShippingTypeEnum.FreeShipping: return "卖家包邮";
                case ShippingTypeEnum.SelfPickup: return "平邮";
                case ShippingTypeEnum.CommonExpress: return "快递";
                case ShippingTypeEnum.EMS: return "EMS";
            }
            return "无需物流";
        }
    }

    /// <summary>发货方式（bill_order.logisticsType，下载时由订单行的 disType 01/02/3 得来，IxvonexApiService.DealItem 按它发货：
    /// 1 海外直邮、2 商家保税仓、3 苏宁保税区，其余普通发货；Abnormal 为异常单号的查看：
    /// 已拆单面单号查询 hands it to the DzmdInfo module's LogisticsNoCountPresenter as the platform whose database it reads, so it is Suning's sysId 12）</summary>
    public enum LogisticsType
    {
        None = 0,
        SJBNSQ = 1,
        SJSNBSQ = 2,
        BSQ = 3,
        Abnormal = 12
    }

    public class LogisticsTypeGetter
    {
        public static string GetLogisticsType(int type)
        {
            return GetLogisticsType((LogisticsType)type);
        }

        public static string GetLogisticsType(LogisticsType type)
        {
            switch (type)
            {
                case LogisticsType.SJBNSQ: return "海外直邮";
                case LogisticsType.SJSNBSQ: return "商家保税仓发货";
                case LogisticsType.BSQ: return "苏宁保税区发货";
                case LogisticsType.Abnormal: return "异常";
            }
            return "普通发货";
        }
    }

    /// <summary>订单状态（bill_order.state）</summary>
    public enum OrderStateEnum
    {
        State0 = 0,
        State1 = 1,
        State2 = 2,
        State3 = 3,
        State4 = 4,
        State5 = 5,
        State6 = 6,
        State7 = 7,
        Delivery = State0,
        WaitSendGoods = State1,
        HasSendAll = State2,
        Success = State3,
        Closed = State4,
        Refunding = State5,
        HasSendPortion = State6
    }

    public class OrderStateGetter
    {
        public static string GetGetOrderStateByEnum(OrderStateEnum orderState)
        {
            return GetGetOrderStateByState((int)orderState);
        }

        public static string GetGetOrderStateByState(int orderState)
        {
            switch (orderState)
            {
                case 0: return "待付款";
                case 1: return "待发货";
                case 2: return "已发货";
                case 3: return "交易成功";
                case 4: return "交易关闭";
                case 5: return "退款中";
                case 6: return "部分发货";
                case 7: return "已作废";
            }
            return "";
        }
    }
}
