/*
 * Turns a stored appraisal level number into its Chinese label by matching it against the
 * AppraiseLevelEnum values.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity
{
    public class AppraiseLevelGetter
    {
        public static string GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case (int)AppraiseLevelEnum.good:
                    return "好评";
                case (int)AppraiseLevelEnum.neutral:
                    return "中评";
                case (int)AppraiseLevelEnum.bad:
                    return "差评";
                // Any number outside 1 to 3, such as 0, gives an empty string.
                default:
                    return "";
            }
        }
    }
}
