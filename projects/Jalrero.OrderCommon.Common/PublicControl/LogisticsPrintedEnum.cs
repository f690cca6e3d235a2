// LogisticsPrintedEnum: whether an order's express slip is printed (Bill_order.Islogisticsprinted), as OrderPrint's OrderListView reads it.
namespace jalrero.OrderCommon.Common.Enum
{
    public enum LogisticsPrintedEnum
    {
        No = 0,
        Yes = 1
    }
}
