// Info: the id/name pair of an e-waybill account that ShipTmpAndLogisticNoView lists (no part holds this tool's; the Taobao tool's copy, projects/jalrero.OrderPrint/View).
namespace jalrero.DYDDOrderPrint.View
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
