// Enum_LogisticsPrintState: the express-slip / delivery-note printed flag that the order entry of the order list writes (bill_order.isLogisticsPrinted,
// isDeliveryPrinted: 0 = not printed, as PrintStateEnum counts it); no part holds it.
namespace jalrero.WeldeNo.DbEntity
{
    public enum Enum_LogisticsPrintState
    {
        NotPrint = 0
    }
}
