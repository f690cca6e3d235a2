// DownloadTypeEnum: the download by creation time, which DownloadOfYhdOrderDetailService (093) compares OrderConditionEntity.CreateOrUpdate
// with (any other value, such as UpdateOrder that the order list sends, downloads by update time); no part holds it.
namespace jalrero.YHDOrderPrint.DbEntity.Enum
{
    public enum DownloadTypeEnum
    {
        CreateOrder = 0,
        UpdateOrder = 1
    }
}
