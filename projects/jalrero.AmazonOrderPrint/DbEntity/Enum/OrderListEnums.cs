// IsPrinted / SendType: the values of Bill_order.Islogisticsprinted (OrderListDao writes 1 for printed, 0 for not) and Bill_order.Shippingtype
// (the download stores DataConvert.ToInt of the order's fulfilment channel text, 0) by the names with which the order list compares them;
// no part of this tool holds them.
namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public enum IsPrinted
    {
        NoPrinted = 0,
        Printed = 1
    }

    public enum SendType
    {
        Myself = 0,
        Amazon = 1
    }
}
