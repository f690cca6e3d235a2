// The enums that this tool's download, its list and its print presenter use and no part holds, written from their callers
// (DownloadOfPELRENIXOrderDetailService and its Dao, OrdersPrintPresenter of part 233).
namespace jalrero.TalvoVia.DbEntity.Enum
{
    /// <summary>
    /// 下载方式：按创建时间、按修改时间（下载条件 OrderConditionEntity.CreateOrUpdate 存其名称）
    /// </summary>
    public enum DownloadTypeEnum
    {
        Create = 0,
        Update = 1
    }

    /// <summary>
    /// 电子面单使用记录的操作类型（bill_waybillCount.operationType，回收为 2）
    /// </summary>
    public enum WaybillCountEnum
    {
        cancel = 2
    }

    /// <summary>
    /// 快递单打印状态（Bill_order.Islogisticsprinted）
    /// </summary>
    public enum PrintLogisticOrderStatus
    {
        YesPrint = 1
    }
}

namespace jalrero.TalvoVia.DbEntity
{
    /// <summary>单据类型</summary>
    public enum BillType
    {
        ArticleOrder = 0
    }
}
