// EnumOrderExpressUnusaualState: the abnormal-parcel kinds that OrderListService groups the express search's results by; no part holds it. Its
// numbers are those of the Mengtui tool's same grouping (part 133: 1 揽件异常, 2 签收异常, 3 物流异常) and of this tool's
// BillOrderExpressSearchService (1 for a parcel without pick-up, 3 for one being delivered).
namespace jalrero.DDDDOrderPrint.DbEntity
{
    public enum EnumOrderExpressUnusaualState
    {
        /// <summary>
        /// 揽件异常
        /// </summary>
        NoDeliveView = 1,
        /// <summary>
        /// 签收异常
        /// </summary>
        NoReceive = 2,
        /// <summary>
        /// 物流异常（长时间无变化）
        /// </summary>
        NoChange = 3
    }
}
