/*
 * Maps a numeric logistics company id to a short carrier code string through a single static
 * switch, with no state.
 */
namespace jalrero.SelveFenOrderPrint.DbEntity.Enum
{
    /// <summary>
    /// 物流公司
    /// </summary>
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// Several ids share one code: 8, 9, 10, 11 and 53 all return "SF". Any id with no case,
        /// including 0 or a negative value, also returns "SF" through the default. The result is
        /// therefore never null or empty, and a caller cannot tell an unknown id from an SF id. For
        /// example, id 13 returns "SF".
        /// </summary>
        public static string GetLogisticsCompany(int companyId)
        {
            switch (companyId)
            {
                case 1:
                    return "EMS";
                case 2:
                    return "STO";
                case 3:
                    return "YTO";
                case 4:
                    return "ZTO";
                case 5:
                    return "ZJS";
                case 6:
                    return "TTKDEX";
                case 7:
                    return "HTKY";
                case 8:
                    return "SF";
                case 9:
                    return "SF";
                case 10:
                    return "SF";
                case 11:
                    return "SF";
                case 12:
                    return "YUNDA";
                case 30:
                    return "FAST";
                case 33:
                    return "UC";
                case 38:
                    return "QFKD";
                case 42:
                    return "EYB";
                case 52:
                    return "POSTB";
                case 66:
                    return "DBKD";
                // Case labels in a C# switch need no order, so 53 after 66 changes nothing.
                case 53:
                    return "SF";
                case 54:
                    return "GTO";
                default:
                    return "SF";
            }
        }
    }
}
