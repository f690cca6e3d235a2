/*
 * Maps a numeric rating level to a Chinese label: 3, 2 and 1 give good, neutral and bad, and any
 * other value gives an empty string.
 */
namespace jalrero.OrderPrint.DbEntity
{
    public class AppraiseLevelGetter
    {
        public static string GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 3:
                    return "好评";
                    
                case 2:
                    return "中评";
                    
                case 1:
                    return "差评";
                    
                default:
                    return "";
                    
            }

        }
    }
}
