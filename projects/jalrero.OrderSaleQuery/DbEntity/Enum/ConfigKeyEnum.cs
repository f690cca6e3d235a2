// ConfigKeyEnum: the user-config sections that this tool's services write under (no part holds it); BuyerMessageService stores the
// buyer-message setting under OrderPrint, the section the other order tools write it to ("OrderPrint", "SetBuyerMessage", "Show").
namespace jalrero.OrderSaleQuery.DbEntity
{
    public enum ConfigKeyEnum
    {
        OrderPrint
    }
}
