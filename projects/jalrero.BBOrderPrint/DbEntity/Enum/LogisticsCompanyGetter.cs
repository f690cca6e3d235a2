/*
 * Translates a numeric logistics company id into a short uppercase company code through a fixed
 * switch of sixteen ids.
 */
using System;

namespace jalrero.BBOrderPrint.DbEntity.Enum
{
    public class LogisticsCompanyGetter
    {
        /// <summary>
        /// 快递公司编码获取快递公司拼音
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public static string GetLogisticsCompany(int companyId)
        {
            // The ids are not contiguous (for example 30, 38, 42, 52, 54 and 66 appear while 8 and
            // 9 do not), so each new id needs its own case.
            switch (companyId)
            {
                case 1:
                    return "EMS";
                case 2:
                    return "STO";
                case 38:
                    return "QFKD";
                case 42:
                    return "EYB";
                case 30:
                    return "FAST";
                case 5:
                    return "ZJS";
                case 6:
                    return "TTKDEX";
                case 7:
                    return "HTKY";
                case 12:
                    return "YUNDA";
                case 33:
                    return "UC";
                case 4:
                    return "ZTO";
                case 3:
                    return "YTO";
                case 52:
                    return "POSTB";
                case 66:
                    return "DBKD";
                case 10:
                    return "SF";
                case 54:
                    return "GTO";
                default:
                    // Any unlisted id, including 0 and negatives, returns the same code as id 10,
                    // so callers cannot tell an unknown id from that one by the result.
                    return "SF";
            }

        }
    }
}
