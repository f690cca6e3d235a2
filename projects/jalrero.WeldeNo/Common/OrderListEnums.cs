// The order list's condition values that OrderListDao reads and the order list's boxes hand it (their values are those of the lists in
// OrderListPresenter and OrderListView: 所有订单 -1, 待打印(快递单) 0 ...); no part holds them, written from those lists.
// They stand in the tool's root namespace: the dao imports Jalrero.OrderCommon.Common, whose own OrderState (the sub-platform module's) has other members.
namespace jalrero.WeldeNo
{
    /// <summary>订单列表的订单状态</summary>
    public enum OrderState
    {
        AllOrder = -1,
        ExpressPrinting = 0,
        ExpressPrinted = 1,
        SendPrinting = 2,
        SendPrinted = 3,
        Abandon = 4
    }

    /// <summary>按哪个时间查询</summary>
    public enum QueryTimeMode
    {
        AllTime = -1,
        ExpressPrintTime = 0,
        InvoicePrintTime = 1
    }

    /// <summary>合并/筛选方式</summary>
    public enum OrderListUnite
    {
        All = 0,
        UniteFirst = 1,
        Good = 2,
        Bad = 3,
        UniteOrder = 4,
        WithRemark = 5,
        WithOutRemark = 6
    }

    /// <summary>排序方式</summary>
    public enum SortStyle
    {
        BuyerPayTime = 0,
        PepoleWhoPay = 1,
        PepoleWhoAlipayuser = 2,
        Address = 3,
        TransportType = 4,
        HavePrintedOrMot = 5,
        HavePrintedInvoiceOrMot = 6
    }

    /// <summary>快递单（提货单）打印情况</summary>
    public enum ExpressPrintState
    {
        ALL = -1,
        No = 0,
        Yes = 1
    }

    /// <summary>发货单打印情况</summary>
    public enum SendPrintState
    {
        ALL = -1,
        No = 0,
        Yes = 1
    }

    /// <summary>订单记录：正常或作废（bill_order.isDelete）</summary>
    public enum OrderRecordType
    {
        Normal = 0,
        Abandon = 1
    }

    /// <summary>打印状态（bill_order.isLogisticsPrinted / isDeliveryPrinted）</summary>
    public enum OrderPrintState
    {
        UnPrinted = 0,
        Printed = 1
    }
}
