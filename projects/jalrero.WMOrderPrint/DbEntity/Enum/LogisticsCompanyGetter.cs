/*
 * Maps an integer company id to a short company code string. Unlisted ids fall back to SF, so the
 * result is never empty.
 */
using System;

namespace jalrero.WMOrderPrint.DbEntity.Enum
{
    public class LogisticsCompanyGetter
    {
        public static string GetLogisticsCompany(int companyId)
        {
            switch (companyId)
            {
                case 1: return "EMS";
                case 2: return "STO";
                case 3: return "YTO";
                case 4: return "ZTO";
                case 5: return "ZJS";
                case 6: return "TTKDEX";
                case 7: return "HTKY";
                // Ids 8, 9, 10, 11 and 53 all give SF, as does every id not listed, including 0
                // and negative values, through the default.
                case 8:
                case 9:
                case 11:
                case 53: return "SF";
                case 10: return "SF";
                case 12: return "YUNDA";
                case 30: return "FAST";
                case 33: return "UC";
                case 38: return "QFKD";
                case 42: return "EYB";
                case 52: return "POSTB";
                case 66: return "DBKD";
                case 54: return "GTO";
                default: return "SF";
            }
        }
    }
}
