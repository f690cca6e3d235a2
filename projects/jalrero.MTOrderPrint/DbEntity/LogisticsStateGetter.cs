// LogisticsStateGetter: this tool's copy of the same class of the Douyin order tool (145_jalreroDOUYINOrderPrintDbEntity); no part holds this tool's.
using Renrafen.CommonUtil;

namespace jalrero.MTOrderPrint.DbEntity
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
        /// 通过状态获取物流状态名称（订单列表与物流检测的物流状态列）
        /// </summary>
        public static string GetLogisticsStateByInt(int state)
        {
            switch (state)
            {
                case 0: return "在途";
                case 1: return "揽件";
                case 2: return "疑难";
                case 3: return "签收";
                case 4: return "退签或异常签收";
                case 5: return "派件";
                case 6: return "退回";
                default: return "无物流信息";
            }
        }
    }

    /// <summary>
    /// 物流异常状态名称（物流查询的异常列）; after the DDDD order tool's (projects/jalrero.DDDDOrderPrint/DbEntity/LogisticsStateGetter.cs).
    /// </summary>
    public class LogisticsUnusualStateGetter
    {
        public static string GetLogisticsUnusualStateByInt(int state)
        {
            switch (state)
            {
                case 1: return "异常件";
                case 2: return "退回件";
                case 3: return "疑难件";
                case 4: return "退签或异常签收";
                default: return "正常件";
            }
        }
    }

    /// <summary>
    /// 物流跟踪状态 by name, as the express-check dialog tests bill_order.expressState (the numbers GetLogisticsStateByInt names; Travel2/3
    /// after the C2M tool's ListStateEnums.cs).
    /// </summary>
    public enum LogisticsState
    {
        Travel1 = 0,
        Gathre = 1,
        Doubt = 2,
        Signin = 3,
        Signin_exception = 4,
        Send = 5,
        Send_Retrace = 6,
        Travel2 = 7,
        Travel3 = 8
    }
}
