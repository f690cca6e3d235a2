// LogisticsStateGetter: this tool's copy of the same class of the Douyin order tool (145_jalreroDOUYINOrderPrintDbEntity); no part holds this tool's.
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.DbEntity
{
    public class LogisticsStateGetter
    {
        /// <summary>
        /// Converts one numbering into the codes used by GetLogisticsStateByInt, returned as
        /// strings. For example 2 gives "0" (in transit), 4 gives "2" (problem), 201 gives "5"
        /// (delivering); 0 and unknown values give "-1".
        /// </summary>
        public static string GetStateByLogisticState(int state)
        {
            switch (state)
            {
                case 0: return "-1";
                case 1: return "1";
                case 2: return "0";
                case 3: return "3";
                case 201: return "5";
                case 4: return "2";
                default: return "-1";
            }
        }
        /// <summary>
        /// Unknown codes show the same text as -1.
        /// </summary>
        public static string GetLogisticsStateByInt(int state)
        {
            switch (state)
            {
                case -1: return "无物流信息";
                case 0: return "在途1";
                case 1: return "揽件";
                case 2: return "疑难";
                case 3: return "签收";
                case 4: return "退签或异常签收";
                case 5: return "派件";
                case 6: return "退回";
                case 7: return "在途2";
                case 8: return "在途3";
                default: return "无物流信息";
            }
        }
    }
}
