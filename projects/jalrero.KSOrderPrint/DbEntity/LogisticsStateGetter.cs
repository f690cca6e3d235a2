// The texts of the logistics states that the express check/search services and dialogs show (LogisticsStateGetter, LogisticsUnusualStateGetter);
// no KS part holds them: this tool's copy of the AliC2M order tool's getters of the same names, over this tool's enums (HelpEnum, part 210).

namespace jalrero.KSOrderPrint.DbEntity
{
    public class LogisticsStateGetter
    {
        /// <summary>
        /// 物流跟踪接口的状态码转为本工具的物流状态（LogisticsStateEnum 的值，字符串）：0 及未知为 -1
        /// </summary>
        public static string GetStateByLogisticState(int state)
        {
            switch (state)
            {
                case 1: return "1";
                case 2: return "0";
                case 3: return "3";
                case 201: return "5";
                case 4: return "2";
                default: return "-1";
            }
        }

        /// <summary>
        /// 物流状态名称（未知的为无物流信息）
        /// </summary>
        public static string GetLogisticsStateByInt(int state)
        {
            switch ((LogisticsStateEnum)state)
            {
                case LogisticsStateEnum.在途1: return "在途1";
                case LogisticsStateEnum.揽件: return "揽件";
                case LogisticsStateEnum.疑难: return "疑难";
                case LogisticsStateEnum.签收: return "签收";
                case LogisticsStateEnum.退签或异常签收: return "退签或异常签收";
                case LogisticsStateEnum.派件: return "派件";
                case LogisticsStateEnum.退回: return "退回";
                case LogisticsStateEnum.在途2: return "在途2";
                case LogisticsStateEnum.在途3: return "在途3";
                default: return "无物流信息";
            }
        }
    }

    public class LogisticsUnusualStateGetter
    {
        /// <summary>
        /// 异常状态名称（未知的为正常件）
        /// </summary>
        public static string GetLogisticsUnusualStateByInt(int state)
        {
            switch ((LogisticsUnusualStateEnum)state)
            {
                case LogisticsUnusualStateEnum.异常件: return "异常件";
                case LogisticsUnusualStateEnum.退回件: return "退回件";
                case LogisticsUnusualStateEnum.疑难件: return "疑难件";
                case LogisticsUnusualStateEnum.退签或异常签收: return "退签或异常签收";
                default: return "正常件";
            }
        }
    }
}
