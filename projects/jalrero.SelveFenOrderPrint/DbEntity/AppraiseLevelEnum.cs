/*
 * Appraisal ratings stored as integers, from bad (1) up to good (3).
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public enum AppraiseLevelEnum
    {
        good = 3,
        neutral = 2,
        bad = 1,
    }
}
