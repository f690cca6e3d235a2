// jalrero.WirelessDesc.DbEntity.Enum.GenerateItemStateEnum: the states of sp_generateItem.generateState, written from its callers (the Data Package tool's copy has the stored values 0-3; Select, AllItem only filter the result list).
namespace jalrero.WirelessDesc.DbEntity.Enum
{
    /// <summary>
    /// 商品生成手机详情的状态
    /// </summary>
    public enum GenerateItemStateEnum
    {
        Select = -2,
        AllItem = -1,
        Wait = 0,
        Success = 1,
        Succeed = 1,
        Fail = 2,
        Failed = 2,
        Exist = 3
    }
}
