// jalrero.ToTaoBaoDataPackage.DbEntity.Enum.GenerateItemStateEnum: the states of sp_generateItem.generateState, written from its callers (a new row is 0, waiting).
namespace jalrero.ToTaoBaoDataPackage.DbEntity.Enum
{
    /// <summary>
    /// 商品生成状态（All只用于查询）
    /// </summary>
    public enum GenerateItemStateEnum
    {
        All = -1,
        Wait = 0,
        Success = 1,
        Fail = 2,
        HasWireless = 3
    }
}
