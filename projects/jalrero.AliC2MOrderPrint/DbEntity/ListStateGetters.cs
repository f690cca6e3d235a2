// The texts of the states that the order list, the express check/search dialogs and their services show (LogisticsStateGetter,
// LogisticsUnusualStateGetter, RefundStateGetter, ShippingTypeGetter, OrderTypeGetter); no part of this tool holds them, written from those
// callers after the Douyin factory (DYDD), Pinduoduo and Amazon tools' getters of the same names, over this tool's enums (HelpEnum).
using jalrero.AliC2MOrderPrint.DbEntity.Enum;

namespace jalrero.AliC2MOrderPrint.DbEntity
{
    public class LogisticsStateGetter
    {
        /// <summary>
        /// 物流跟踪接口的状态码转为本工具的物流状态（LogisticsStateEnum 的值，字符串）：0 及未知为 -1
        /// </summary>
        public static string GetStateByLogisticState(int state)
        {
            switch (state)
            {
                case 1: return "1";
                case 2: return "0";
                case 3: return "3";
                case 201: return "5";
                case 4: return "2";
                default: return "-1";
            }
        }

        /// <summary>
        /// 物流状态名称（未知的为无物流信息）
        /// </summary>
        public static string GetLogisticsStateByInt(int state)
        {
            switch ((LogisticsStateEnum)state)
            {
                case LogisticsStateEnum.在途1: return "在途1";
                case LogisticsStateEnum.揽件: return "揽件";
                case LogisticsStateEnum.疑难: return "疑难";
                case LogisticsStateEnum.签收: return "签收";
                case LogisticsStateEnum.退签或异常签收: return "退签或异常签收";
                case LogisticsStateEnum.派件: return "派件";
                case LogisticsStateEnum.退回: return "退回";
                case LogisticsStateEnum.在途2: return "在途2";
                case LogisticsStateEnum.在途3: return "在途3";
                default: return "无物流信息";
            }
        }
    }

    public class LogisticsUnusualStateGetter
    {
        /// <summary>
        /// 异常状态名称（未知的为正常件）
        /// </summary>
        public static string GetLogisticsUnusualStateByInt(int state)
        {
            switch ((LogisticsUnusualStateEnum)state)
            {
                case LogisticsUnusualStateEnum.异常件: return "异常件";
                case LogisticsUnusualStateEnum.退回件: return "退回件";
                case LogisticsUnusualStateEnum.疑难件: return "疑难件";
                case LogisticsUnusualStateEnum.退签或异常签收: return "退签或异常签收";
                default: return "正常件";
            }
        }
    }

    public class RefundStateGetter
    {
        /// <summary>
        /// 退款状态名称（bill_order/bill_orderProduct 的 refundState，见 RefundStateEnum；-1 及未知为无退款）
        /// </summary>
        public static string GetRefundStateNameByState(int refundState)
        {
            switch ((RefundStateEnum)refundState)
            {
                case RefundStateEnum.买家仅退款申请: return "买家仅退款申请";
                case RefundStateEnum.买家退货退款申请: return "买家退货退款申请";
                case RefundStateEnum.平台介入买家仅退款申请: return "平台介入买家仅退款申请";
                case RefundStateEnum.平台介入买家退货退款申请: return "平台介入买家退货退款申请";
                case RefundStateEnum.商品回寄信息待买家更新: return "商品回寄信息待买家更新";
                case RefundStateEnum.商品回寄信息待卖家确认: return "商品回寄信息待卖家确认";
                case RefundStateEnum.退款已成功: return "退款已成功";
                case RefundStateEnum.退款已到账: return "退款已到账";
                case RefundStateEnum.退款失败: return "退款失败";
                default: return "无退款";
            }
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

    public class OrderTypeGetter
    {
        /// <summary>
        /// 订单类型名称（bill_order.billtype：1 普通订单，2 代销订单，3 微供订单；特殊发货人按 billtype 大于 1 的买家列出）
        /// </summary>
        public static string GetOrderTypeNameByInt(int billType)
        {
            switch (billType)
            {
                case 1: return "普通订单";
                case 2: return "代销订单";
                case 3: return "微供订单";
                default: return "";
            }
        }
    }
}
