// Info: the id/name pair of an e-waybill account that ShipTmpAndLogisticNoView lists (no part holds this tool's; written as the other order tools' views hold theirs).
namespace jalrero.OrderSaleQuery.View
{
    /// <summary>
    /// 电子面单账号：编号与名称
    /// </summary>
    public class Info
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }
}
