// Info: the id/name pair of an e-waybill account that LogisticsSplitSinglePrintView lists (GetDzmdIdList; no part holds this module's; after the tools' copies, e.g. projects/jalrero.PDDOrderPrint/View/Info.cs).
namespace Jalrero.OrderCommon.LogisticsTmp.View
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
