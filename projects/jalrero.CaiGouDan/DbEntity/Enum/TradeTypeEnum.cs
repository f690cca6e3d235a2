// TradeTypeEnum / TradeTypeGetter: the purchase-order kinds that the download conditions offer (OrderConditionView: SellOrder is value 1, the distribution
// orders the download service asks for with TradeType 1; BuyOrder is value 0, the dealer orders with TradeType 0); no part holds them.
namespace jalrero.CaiGouDan.DbEntity.Enum
{
    public enum TradeTypeEnum
    {
        /// <summary>
        /// 经销采购单
        /// </summary>
        BuyOrder = 0,
        /// <summary>
        /// 代销采购单
        /// </summary>
        SellOrder = 1,
        Type0 = BuyOrder, Type1 = SellOrder // the names OrderListPresenter's condition lists use
    }

    public class TradeTypeGetter
    {
        /// <summary>
        /// 通过枚举类型获取采购单类型名称
        /// </summary>
        public static string GetTradeTypeByEnum(TradeTypeEnum tradeType)
        {
            switch (tradeType)
            {
                case TradeTypeEnum.SellOrder:
                    return "代销采购单";
                case TradeTypeEnum.BuyOrder:
                    return "经销采购单";
                default:
                    return "";
            }
        }
    }
}
