// AppraiseStateEnum: the rating states, copied from projects/jalrero.OrderSaleQuery/DbEntity/OrderConstEnum.cs (the same enum of the order query tool); AppraiseStateGetter of this tool names it.
namespace jalrero.CaiGouDan.DbEntity
{
    /// <summary>
    /// Rating state: 1 and 2 each mark one side as rated and 3 marks both, so 3 equals 1 plus 2.
    /// </summary>
    public enum AppraiseStateEnum
    {
        RATE_UNBUYER_UNSELLER = 0,
        RATE_BUYER = 1,
        RATE_SELLER = 2,
        RATE_BUYER_SELLER = 3
    }
}
