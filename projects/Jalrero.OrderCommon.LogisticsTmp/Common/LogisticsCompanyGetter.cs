/*
 * Maps a numeric carrier id to a short carrier code through a fixed switch table. Ids that are not
 * listed, including zero and negative values, fall back to "SF", which is also the code for id 10.
 * Callers therefore cannot tell an unknown id from id 10.
 */
namespace Jalrero.OrderCommon.LogisticsTmp.Common
{
    public class LogisticsCompanyGetter
    {
        public static string GetLogisticsCompany(int companyId)
        {
            // The codes EYB, HTKY, BESTQJT and RFD returned here have no case in
            // GetLogisticsCompanyIDByCode, which turns them into "0".
            switch (companyId)
            {
                case 10://顺丰
                    return "SF";
                case 1://EMS
                    return "EMS";
                case 42://E邮宝
                    return "EYB";
                case 5://宅急送
                    return "ZJS";
                case 3://圆通速递
                    return "YTO";
                case 4://中通物流
                    return "ZTO";
                case 7://汇通快运
                    return "HTKY";
                case 33://优速物流
                    return "UC";
                case 2://申通物流
                    return "STO";
                case 6://天天物流
                    return "TTKDEX";
                case 38://全峰快递
                    return "QFKD";
                case 30://快捷速递
                    return "FAST";
                case 52://邮政小包
                    return "POSTB";
                case 12://韵达速递
                    return "YUNDA";
                case 66://德邦
                    return "DBKD";
                case 54://国通物流
                    return "GTO";
                case 83://百世快递
                    return "BESTQJT";
                case 105: //如风达
                    return "RFD";
                default:
                    return "SF";
            }
        }
    }
}
