// The states that the order list, its print dialogs and the express-check dialog test by name, none of which a part holds: written from
// their callers and the values the tool stores (bill_order's print flags 0/1, its appraiseState as the download writes AppraiseStateEnum, its
// expressState as LogisticsStateEnum, the state box's values as OrderListDao reads them).
namespace jalrero.AliC2MOrderPrint.DbEntity
{
    /// <summary>物流跟踪状态（与 LogisticsStateEnum 同值）</summary>
    public enum LogisticsState
    {
        Travel1 = 0,
        Gathre = 1,
        Doubt = 2,
        Signin = 3,
        Signin_exception = 4,
        Send = 5,
        Send_Retrace = 6,
        Travel2 = 7,
        Travel3 = 8
    }

    /// <summary>评价状态（与 AppraiseStateEnum 同值）</summary>
    public enum AppraiseStateType
    {
        双方未评 = 0,
        买家已评 = 1,
        卖家已评 = 2,
        双方已评 = 3
    }

    /// <summary>快递单打印状态</summary>
    public enum LogisticsTradePrintState
    {
        未打印 = 0,
        已打印 = 1
    }

    /// <summary>快递单打印状态</summary>
    public enum LogisticsPrinted
    {
        NotPrinted = 0,
        Printed = 1
    }

    /// <summary>提货单打印状态</summary>
    public enum BillOfLoadingPrintState
    {
        NotPrinted = 0,
        Printed = 1
    }

    /// <summary>订单状态（bill_order.state）</summary>
    public enum OrderStateConfig
    {
        NotPay = 0,
        WillSent = 1
    }

    /// <summary>订单列表状态选择框的值</summary>
    public enum OrderStateSearchConfig
    {
        AllOrder = -1
    }
}
