// The order list's enums that OrderListDao (part 091) reads and no part holds, their values those of the sister tools' order lists
// (the Renrendian tool's OrderListDao, part 107: unit state 0/1/2, sorting style 0 to 6; print flags 0/1 as the download stores them).
namespace jalrero.YHDOrderPrint.DbEntity
{
    /// <summary>订单排列：按订单、按收件人、按商品</summary>
    public enum SplitType
    {
        Order = 0,
        Receiver = 1,
        Product = 2
    }

    /// <summary>订单排序方式</summary>
    public enum OrderSortType
    {
        OrderTime = 0,
        PayTime = 1,
        PayType = 2,
        Province = 3,
        DeliveryType = 4,
        PrintTime = 5,
        DeliveryTime = 6,
        OrderByInvoiceName = 7
    }

    /// <summary>快递单/发货单打印状态</summary>
    public enum PrintGridType
    {
        UnPrinted = 0,
        IsPrinted = 1
    }
}
