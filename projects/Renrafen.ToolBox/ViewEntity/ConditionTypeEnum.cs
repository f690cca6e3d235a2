/*
 * The values are explicit and start at None=0, which is what an uninitialized field of this enum
 * holds.
 */
namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 条件实体类型
    /// </summary>
    public enum ConditionTypeEnum
    {
        None=0,
        Keys=1,
        ToolSort=2,
        SysType=3,
    }
}
