// LogisticsCompanyGetter: the courier code by LogisticsCompanyEnum id that the print presenter and the express template chooser read; no part of this tool holds it, copied from the Taobao tool's (projects/jalrero.OrderPrint/DbEntity/Enum/LogisticsCompanyGetter.cs).
using System;

namespace jalrero.AmazonOrderPrint.DbEntity.Enum
{
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// Maps a carrier id to its code string; any unlisted id, including 0, falls back to "SF",
        /// so an unknown carrier is never reported as such.
        /// </summary>
        public static string GetLogisticsCompany(int companyId)
        {
            switch (companyId)
            {
                case (int)LogisticsCompanyEnum.SF: return "SF";
                case (int)LogisticsCompanyEnum.EMS: return "EMS";
                case (int)LogisticsCompanyEnum.EYB: return "EYB";
                case (int)LogisticsCompanyEnum.ZJS: return "ZJS";
                case (int)LogisticsCompanyEnum.YTO: return "YTO";
                case (int)LogisticsCompanyEnum.ZTO: return "ZTO";
                case (int)LogisticsCompanyEnum.HTKY: return "HTKY";
                case (int)LogisticsCompanyEnum.UC: return "UC";
                case (int)LogisticsCompanyEnum.STO: return "STO";
                case (int)LogisticsCompanyEnum.TTKDEX: return "TTKDEX";
                case (int)LogisticsCompanyEnum.QFKD: return "QFKD";
                case (int)LogisticsCompanyEnum.FAST: return "FAST";
                case (int)LogisticsCompanyEnum.POSTB: return "POSTB";
                case (int)LogisticsCompanyEnum.YUNDA: return "YUNDA";
                case (int)LogisticsCompanyEnum.DBKD: return "DBKD";
                // 54 has no member in LogisticsCompanyEnum and is matched by its raw value here.
                case 54: return "GTO";
                default: return "SF";
            }
        }
    }
}
