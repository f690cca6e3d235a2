/*
 * Parcel tracking states; -1 means no data, and three separate values, 0, 7 and 8, all denote in
 * transit.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 物流状态枚举
    /// </summary>
    public enum LogisticsStateEnum
    {
        无物流信息 = -1,
        在途1 = 0,
        揽件 = 1,
        疑难 = 2,
        签收 = 3,
        退签或异常签收 = 4,
        派件 = 5,
        退回 = 6,
        在途2 = 7,
        在途3 = 8
    }
}
