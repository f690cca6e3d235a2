/*
 * Maps an integer platform id to two strings: a directory name through GetDirectoryBySysId and a
 * display name through GetSysName. Both methods are static, share no state and can be called in
 * any order. They switch over the same fifteen ids, so an id added to one switch and not the other
 * makes the two lookups disagree.
 */
namespace jalrero.OrderCRM.DbEntity
{
    public class DirectoryGetter
    {
        /// <summary>
        /// Returns the upper-case directory name for the id; for example, 9 gives "JDORDER" and 26
        /// gives "PDDORDER".
        /// </summary>
        public static string GetDirectoryBySysId(int sysId)
        {
            // Starting from the empty string means an id with no case, such as 0 or a negative
            // number, returns "" rather than null.
            string directoryName = "";
            switch (sysId)
            {
                    //采购单
                case 11://天猫
                    // Ids 11 and 1 do not follow the "<prefix>ORDER" pattern most other cases use,
                    // so directory names cannot be derived from a common suffix.
                    directoryName = "CAIGOUDAN";
                    break;
                case 1://淘宝
                    directoryName = "ORDERPRINT";
                    break;
                case 9:
                    directoryName = "JDORDER";
                    break;//京东
                case 12://苏宁
                    directoryName = "SUNINGORDER";
                    break;
                case 5://亚马逊
                    directoryName = "AMAZONORDER";
                    break;
                case 7:
                    directoryName = "IXVONEXORDER";
                    break;//阿里巴巴
                case 10:
                    directoryName = "YHDORDER";
                    break;//一号店
                case 13:
                    directoryName = "DANGDANGORDER";
                    break;//当当
                case 15:
                    directoryName = "MLSORDER";
                    break;//美丽说
                case 18:
                    directoryName = "WEIDIANORDER";
                    break;//微店
                case 19:
                    directoryName = "VPHORDER";
                    break;//唯品会
                case 20:
                    directoryName = "MGJORDER";
                    break;//蘑菇街
                case 21:
                    directoryName = "ZHE800ORDER";
                    break;//折800
                 case 22:
                    directoryName ="YOUZORDER";
                    break;//有赞
                 case 26:
                    directoryName ="PDDORDER";
                    break;//拼多多
                // Unmatched ids leave directoryName unchanged, so the method never throws for an
                // unknown id.
                default:
                    break;
            }
            return directoryName;
        }

        /// <summary>
        /// Returns the display name in Chinese for the same ids as GetDirectoryBySysId; for
        /// example, 11 gives "天猫".
        /// </summary>
        public static string GetSysName(int sysId)
        {
            var name = "";
            switch (sysId)
            {
                case 11://天猫
                    name = "天猫";break;
                case 1://淘宝
                    name = "淘宝";break;
                case 9:
                    name = "京东";
                    break;//京东
                case 12://苏宁
                    name = "苏宁";
                    break;
                case 5://亚马逊
                    name = "亚马逊";
                    break;
                case 7:
                    name = "阿里巴巴";
                    break;//阿里巴巴
                case 10:
                    name = "一号店";
                    break;//一号店
                case 13:
                    name = "当当";
                    break;//当当
                case 15:
                    name = "美丽说";
                    break;//美丽说
                case 18:
                    name = "微店";
                    break;//微店
                case 19:
                    name = "唯品会";
                    break;//唯品会
                case 20:
                    name = "蘑菇街";
                    break;//蘑菇街
                case 21:
                    name = "折800";
                    break;//折800
                case 22:
                    name = "有赞";
                    break;//有赞
                case 26:
                    name = "拼多多";
                    break;//拼多多
                // Any id not listed keeps name as "" and returns it without throwing.
                default:
                    break;
            }
            return name;
        }
    }
}
