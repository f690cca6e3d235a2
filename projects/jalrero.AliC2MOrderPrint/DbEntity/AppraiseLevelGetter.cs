// AppraiseLevelGetter: the text of a rating level that the batch rating dialogs show, written after the Taobao tool's (part 108) over this
// tool's star levels (AppraiseLevelEnum: 5 好评, 3 中评, 1 差评).
namespace jalrero.AliC2MOrderPrint.DbEntity
{
    public class AppraiseLevelGetter
    {
        public static string GetAppraiseLevel(int level)
        {
            switch ((AppraiseLevelEnum)level)
            {
                case AppraiseLevelEnum.five: return "好评";
                case AppraiseLevelEnum.three: return "中评";
                case AppraiseLevelEnum.one: return "差评";
                default: return "";
            }
        }
    }
}
