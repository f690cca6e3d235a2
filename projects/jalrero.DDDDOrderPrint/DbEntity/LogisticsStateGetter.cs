/*
 * Declares the logistics state codes -1 to 8 and static lookups between them and other forms.
 * GetLogisticsStateByState turns an upper-case status word into one of those codes as a string,
 * GetLogisticsStateByInt turns a code back into its member name, and GetStateByLogisticState maps
 * a separate integer input onto code strings. A second enum and getter do the same for the
 * unusual-parcel codes 0 to 4, where unknown input falls back to the code-0 name.
 */
using Renrafen.CommonUtil;
namespace jalrero.DDDDOrderPrint.DbEntity
{
    /// <summary>
    /// -1 is the no-information code, and it is also what GetStateByLogisticState and
    /// GetLogisticsStateByInt fall back to for unknown input.
    /// </summary>
    public enum LogisticsStateEnum
    {
        无物流信息 = -1,
        在途1 = 0,
        揽件 = 1,
        疑难 = 2,
        签收 = 3,
        退签或异常签收 = 4,
        派件 = 5,
        退回 = 6,
         在途2 = 7,
         在途3=8
    }


    /// <summary>
    /// 获取相关描述
    /// </summary>
    public class LogisticsStateGetter
    {
        /// <summary>
        /// 通过枚举类型获取返回前端商品对应的值
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetStateByLogisticState(int state)
        {
            // Maps an input code set other than this enum's onto code strings: 0 to "-1", 1 to
            // "1", 2 to "0", 3 to "3", 4 to "2" and 201 to "5"; so an input of 2 becomes "0", and
            // anything unlisted, such as 5, becomes "-1".
            switch (state)
            {
                case 0:
                    return "-1";
                case 1:
                    return "1";
                case 2:
                    return "0";
                case 3:
                    return "3";
                case 201:
                    return "5";
                case 4:
                    return "2";
                default:
                    return "-1";
            }
        }
        /// <summary>
        /// 通过状态获取返回的物流状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetLogisticsStateByInt(int state)
        {
            // Returns the LogisticsStateEnum member name for each code from -1 to 8; any other
            // code, such as 9, returns the -1 name rather than an empty string.
            switch (state)
            {
                case -1:
                    return "无物流信息";
                case 0:
                    return "在途1";
                case 1:
                    return "揽件";
                case 2:
                    return "疑难";
                case 3:
                    return "签收";
                case 4:
                    return "退签或异常签收";
                case 5:
                    return "派件";
                case 6:
                    return "退回";
                case 7:
                    return "在途2";
                case 8:
                    return "在途3";
                default:
                    return "无物流信息";
            }
        }

        /// <summary>
        /// 通过状态获取快递100的状态描述
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetLogisticsStateByState(string state)
        {
            // Matches the status word exactly, including case, and returns the code as a string
            // through DataConvert.ToString. Several words share a code, e.g. ARRIVAL, DEPARTURE
            // and ONROAD all give "0", SIGN and SIGN_ON_BEHALF give "3". An unknown, lower-case or
            // null word also gives "0", not the "-1" no-information code.
            switch (state)
            {
                case "GOT":
                    return DataConvert.ToString(1);
                case "ARRIVAL":
                    return DataConvert.ToString(0);
                case "DEPARTURE":
                    return DataConvert.ToString(0);
                case "ONROAD":
                    return DataConvert.ToString(0);
                case "SEND":
                    return DataConvert.ToString(5);
                case "SIGN":
                    return DataConvert.ToString(3);
                case "SIGN_ON_BEHALF":
                    return DataConvert.ToString(3);
                case "REJECTION":
                    return DataConvert.ToString(4);
                case "FAIL":
                    return DataConvert.ToString(2);
                case "STAY_IN_WAREHOUSE":
                    return DataConvert.ToString(2);
                case "RETURN":
                    return DataConvert.ToString(6);
                default:
                    return DataConvert.ToString(0);
            }
        }
    }

    /// <summary>
    /// Its code-4 member has the same name as code 4 in LogisticsStateEnum.
    /// </summary>
    public enum LogisticsUnusualStateEnum
    {
        正常件=0,
        异常件=1,
        退回件=2,
        疑难件=3,
        退签或异常签收=4
    }

    /// <summary>
    /// 获取相关描述
    /// </summary>
    public class LogisticsUnusualStateGetter
    {
        /// <summary>
        /// 通过状态获取返回的物流状态
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetLogisticsUnusualStateByInt(int state)
        {
            // Returns the member name for 0 to 4; any other value falls back to the code-0 name
            // rather than an empty string.
            switch (state)
            {
                case 0:
                    return "正常件";
                case 1:
                    return "异常件";
                case 2:
                    return "退回件";
                case 3:
                    return "疑难件";
                case 4:
                    return "退签或异常签收";
                default:
                    return "正常件";
            }
        }
    }
}
