// The Suning tool's order enums (no Suning part holds them), written from their callers: the download's conversion (DownloadOfSnOrderDetailDao),
// the order list's and high search's boxes (OrderListPresenter) and the state filters of OrderListDao, whose stored values they must match
// (bill_order.state: 0 待付款, 1 待发货, 2 已发货, 3 交易成功, 4 交易关闭, 5 退款中, 6 部分发货, 7 已作废).
namespace jalrero.SnOrderPrint.DbEntity.Enum
{
    /// <summary>退款状态（订单列表的退款状态框，bill_orderProduct.refundState）</summary>
    public enum RefundStateEnum
    {
        All = -2,
        NoRefund = -1,
        WaitSellerAgree = 0,
        WaitSellerConfirmGoods = 2,
        Success = 3,
        Closed = 4,
        SellerRefuseBuyer = 5
    }

    /// <summary>付款方式（bill_order.payAcountType：苏宁付款明细的 paycode）</summary>
    public enum PayTypeEnum
    {
        Wap = 0,
        AuthorizedPay = 1,
        COD = 2,
        In_Advance = 3
    }

    /// <summary>打印状态</summary>
    public enum PrintStateEnum
    {
        All = -1,
        NotPrint = 0,
        IsPrint = 1
    }

    /// <summary>下载方式（OrderConditionEntity.CreateOrUpdate 的取值）</summary>
    public enum DownloadTypeEnum
    {
        CreateTypeDownload = 0,
        UpdateTypeDownload = 1
    }

    /// <summary>下载服务的注册名</summary>
    public enum DownloadOrderSysTypeEnum
    {
        DownloadOfOrderDetailSuning = 0
    }

    public class PrintStateGetter
    {
        public static string GetOrderStateByEnum(PrintStateEnum printState)
        {
            switch (printState)
            {
                case PrintStateEnum.IsPrint: return "已打印";
                case PrintStateEnum.NotPrint: return "未打印";
            }
            return "全部打印状态";
        }
    }

    public class PayTypeGetter
    {
        public static string GetOrderStateByEnum(PayTypeEnum payType)
        {
            return GetOrderStateNameByValue((int)payType);
        }

        public static string GetPayAccountTypeByTypeValue(int payType)
        {
            return GetOrderStateNameByValue(payType);
        }

        public static string GetOrderStateNameByValue(int payType)
        {
            switch ((PayTypeEnum)payType)
            {
                case PayTypeEnum.Wap: return "网上支付";
                case PayTypeEnum.AuthorizedPay: return "授权支付";
                case PayTypeEnum.COD: return "货到付款";
                case PayTypeEnum.In_Advance: return "预付款";
            }
            return "";
        }
    }

    public class RefundStateGetter
    {
        /// <summary>订单/商品的退款状态（bill_orderProduct.refundState，RefundState 的值；-1 无退款）</summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            switch ((RefundState)refundState)
            {
                case RefundState.WaitSellerAgree: return "等待卖家同意";
                case RefundState.WaitBuyerSend: return "等待买家退货";
                case RefundState.WaitSellerReceive: return "等待卖家确认收货";
                case RefundState.RefundSuccess: return "退款成功";
                case RefundState.RefundClosed: return "退款关闭";
                case RefundState.WaitBuyerModify: return "等待买家修改";
            }
            return "无退款";
        }

        public static string GetRefundStateByEnum(RefundStateEnum refundState)
        {
            switch (refundState)
            {
                case RefundStateEnum.All: return "全部退款状态";
                case RefundStateEnum.NoRefund: return "无退款";
                case RefundStateEnum.WaitSellerAgree: return "等待卖家同意";
                case RefundStateEnum.WaitSellerConfirmGoods: return "等待卖家确认收货";
                case RefundStateEnum.Success: return "退款成功";
                case RefundStateEnum.Closed: return "退款关闭";
                case RefundStateEnum.SellerRefuseBuyer: return "卖家拒绝退款";
            }
            return "";
        }
    }
}
