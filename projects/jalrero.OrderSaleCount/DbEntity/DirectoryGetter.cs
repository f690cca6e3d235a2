// DirectoryGetter of the sales statistics tool: the platform's name where the shell's system data has none (OrderListPresenter.GetAllSysList);
// no part holds this tool's, written after the SMS tool's copy (part 059), with the member this tool calls.
namespace jalrero.OrderSaleCount.DbEntity
{
    public class DirectoryGetter
    {
        /// <summary>
        /// 平台名称，未知平台为空
        /// </summary>
        public static string GetSysName(int sysId)
        {
            switch (sysId)
            {
                case 11: return "天猫";
                case 1: return "淘宝";
                case 9: return "京东";
                case 12: return "苏宁";
                case 5: return "亚马逊";
                case 7: return "阿里巴巴";
                case 10: return "一号店";
                case 13: return "当当";
                case 15: return "美丽说";
                case 18: return "微店";
                case 19: return "唯品会";
                case 20: return "蘑菇街";
                case 21: return "折800";
                case 22: return "有赞";
                case 26: return "拼多多";
                default: return "";
            }
        }
    }
}
