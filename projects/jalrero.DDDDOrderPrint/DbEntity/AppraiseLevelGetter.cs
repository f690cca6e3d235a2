/*
 * Maps a 1 to 5 appraisal level to its star label, for example 3 gives "3星"; any other number,
 * including 0 or 6, gives an empty string.
 */
namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class AppraiseLevelGetter
    {
        public static string GetAppraiseLevel(int level)
        {
            switch (level)
            {
                case 5: return "5星";
                case 4: return "4星";
                case 3: return "3星";
                case 2: return "2星";
                case 1: return "1星";
                default: return "";
            }
        }
    }
}
