/*
 * Turns a numeric rating level into a star label shown for the rating a seller gives a buyer.
 */
namespace jalrero.WeldeNo.DbEntity
{
    /// <summary>
    /// 获取卖家给与买家的评价等级
    /// </summary>
    public class AppraiseLevelGetter
    {
        /// <summary>
        /// 获取卖家给与买家的评价等级
        /// </summary>
        /// <returns>卖家给与买家的评价等级</returns>
        public static string GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 5:
                    return "5星";
                case 4:
                    return "4星";
                case 3:
                    return "3星";
                case 2:
                    return "2星";
                case 1:
                    return "1星";
                // Any level outside 1–5, such as 0, 6 or a negative number, gives an empty string
                // rather than throwing.
                default:
                    return "";
            }
        }
    }
}
