// ShipCompanyTypeEnum: the delivery kind that BatchSendItemService (part 138) reads from an order's Logisticstype; no part holds it. The download
// (DownLoadOrderDetailDao) sets Logisticstype 1 (LogisticsTypeEnum.DummySend, 无需物流) for an order that needs no courier, which ships as such.
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public enum ShipCompanyTypeEnum
    {
        NoExpress = LogisticsTypeEnum.DummySend
    }
}
