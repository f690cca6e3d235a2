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
    }
}
