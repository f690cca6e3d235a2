/*
 * Parcel exception categories 0 to 4, with 0 for a normal parcel.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 物流异常状态枚举
    /// </summary>
    public enum LogisticsUnusualStateEnum
    {
        正常件 = 0,
        异常件 = 1,
        退回件 = 2,
        疑难件 = 3,
        退签或异常签收 = 4
    }
}
