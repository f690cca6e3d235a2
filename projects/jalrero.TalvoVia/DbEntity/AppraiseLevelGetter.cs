// AppraiseLevelGetter: the text of a rating level (AppraiseLevelEnum) that the rating dialogs show; no part of this tool holds it. This tool's copy of the Taobao tool's (part 108).
namespace jalrero.TalvoVia.DbEntity
{
    public class AppraiseLevelGetter
    {
        /// <summary>
        /// Uses 3 good, 2 neutral, 1 bad. Any other level gives an empty string.
        /// </summary>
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
