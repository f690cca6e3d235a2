// The enums that the ship dialog (236 BatchSendItemView) compares its rows with; no part holds them. Their numbers are told by the
// members' own names (WaitSend_1, Shipped_2, WAIT_SELLER_AGREE__5: the states that the ship service writes) and by the same check in
// the Youzan tool's ship dialog (104: a Taobao order, sysId 1, of pay type 3 needs its ppcod); the print flag as the scan-ship view reads it (1: 已打印).
namespace jalrero.PDDOrderPrint.DbEntity
{
    public enum EnumPddOrderState
    {
        WaitSend_1 = 1,
        Shipped_2 = 2
    }

    public enum EnumRefundState
    {
        WAIT_SELLER_AGREE__5 = 5
    }

    public enum EnumFlatTypeId
    {
        Taobao = 1
    }

    public enum EnumTradePayType
    {
        电子支付 = 3
    }

    public enum IsLogisticsPrinted
    {
        已打印 = 1
    }
}
