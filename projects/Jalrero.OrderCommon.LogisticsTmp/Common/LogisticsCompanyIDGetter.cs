/*
 * Maps a carrier code of the kind LogisticsCompanyGetter returns to a numeric id, returned as a
 * string, through a fixed switch table.
 */
namespace Jalrero.OrderCommon.LogisticsTmp.Common
{
    public class LogisticsCompanyIDGetter
    {
        public static string GetLogisticsCompanyIDByCode(string companyCode)
        {
            // Matching is exact and case-sensitive, so lower-case, unlisted or null codes all
            // return "0". The ids stay strings because some, such as the DBKD id, are too large
            // for an int.
            switch (companyCode)
            {
                case "EMS":
                    return "2";
                case "GTO":
                    return "200143";
                case "FAST":
                    return "1204";
                case "QFKD":
                    return "1216";
                case "UC":
                    return "1207";
                case "YTO":
                    return "101";
                case "ZJS":
                    return "103";
                case "ZTO":
                    return "500";
                case "SF":
                    return "505";
                case "TTKDEX":
                    return "504";
                case "YUNDA":
                    return "102";
                case "STO":
                    return "100";
                case "POSTB":
                    return "200734";
                case "DBKD":
                    return "5000000110730";
                default:
                    return "0";
            }
        }
    }
}
