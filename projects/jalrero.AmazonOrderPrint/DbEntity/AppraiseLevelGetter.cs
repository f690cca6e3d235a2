// AppraiseLevelGetter: the names of this tool's AppraiseLevelEnum (good 3, neutral 2, bad 1) that its rating views show; no part of this tool
// holds it, written after the Taobao order tool's (part 108), whose levels are the same.
namespace jalrero.AmazonOrderPrint.DbEntity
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
                default:
                    return "";
            }
        }
    }
}
