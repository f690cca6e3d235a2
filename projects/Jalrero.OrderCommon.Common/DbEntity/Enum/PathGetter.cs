using System;

namespace Jalrero.OrderCommon.Common.DbEntity.Enum
{
    /// <summary>
    /// 根据平台Id获取打印模块固定路径Key
    /// </summary>
    public class PathGetter
    {
        /// <summary>
        /// 根据平台Id获取打印模块固定路径Key
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public static string GetPathBySysId(int sysId)
        {
            // Maps a sales-platform id to the storage key for that platform's print module. Ids
            // are not contiguous, and 0 is a real mapping ("ZYORDER"), not a "none" value. Unknown
            // ids return "". The keys are returned exactly as written, including the mixed-case
            // "MELLEDOROrder", so changing any spelling changes which key is looked up.
            switch (sysId)
            {
                case 0:
                    return "ZYORDER";

                case 1:
                    return "ORDERPRINT";

                case 9:
                    return "JDORDER";

                case 12:
                    return "SUNINGORDER";

                case 5:
                    return "AMAZONORDER";

                case 7:
                    return "IXVONEXORDER";

                case 10:
                    return "YHDORDER";

                case 11:
                    return "CAIGOUDAN";

                case 13:
                    return "DANGDANGORDER";

                case 15:
                    return "MLSORDER";

                case 18:
                    return "WEIDIANORDER";

                case 19:
                    return "VPHORDER";

                case 20:
                    return "MGJORDER";

                case 21:
                    return "ZHE800ORDER";

                case 22:
                    return "YOUZORDER";

                case 26:
                    return "PDDORDER";

                case 28:
                    return "MENGDIANORDER";

                case 31:
                    return "FCCORDER";

                case 34:
                    return "FLWORDER";

                case 47:
                    return "BKYPORDER";

                case 43:
                    return "JGORDER";

                case 45:
                    return "XPORDER";

                case 51:
                    return "C2MORDER"; // the 1688 C2M (淘工厂) order tool's folder
                case 50:
                    return "MELLEDOROrder";

                case 59:
                    return "KSORDER";

                case 61:
                    return "MTTHHORDER";

                case 63:
                    return "ELMORDER";

                case 1066:
                    return "DYDDORDER";

                default:
                    return "";
            }
        }
    }
}
