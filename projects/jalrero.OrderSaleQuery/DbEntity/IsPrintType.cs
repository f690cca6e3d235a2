// IsPrintType: the printed value of bill_order.isLogisticsPrinted that the print set view (part 071 LogisticsPrintSetView) compares with; no part holds it (1 = printed, as PrintStateEnum.HadPrinted counts it).
namespace jalrero.OrderSaleQuery.DbEntity
{
    public enum IsPrintType
    {
        Printed = 1
    }
}
