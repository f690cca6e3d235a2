/*
 * Rating levels one to five; each value equals its level number.
 */
namespace jalrero.PelvaRix.DbEntity
{
    /// <summary>
    /// 评价级别枚举
    /// </summary>
    public enum AppraiseLevelEnum
    {
        five=5,
        four=4,
        three=3,
        two=2,
        one=1
    }
}
