/*
 * Translates logistics statuses between representations. One method remaps an integer code, one
 * labels integer codes, and one turns status names into EnumLogisticsState values returned as
 * numeric strings.
 */
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class LogisticsStateGetter
    {
        /// <summary>
        /// Remaps one integer numbering onto another and returns the result as a string. For
        /// example, 2 gives "0", 4 gives "2" and 201 gives "5". Both 0 and any unlisted value give
        /// "-1". Every result is a code that GetLogisticsStateByInt labels.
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
        /// Labels codes -1 to 8. -1 and any unlisted value share the same no-information label, so
        /// an unknown code cannot be told apart from -1 here.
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
        /// <summary>
        /// Several names collapse to one value; for example, "SIGN" and "SIGN_ON_BEHALF" both give
        /// 签收, and "FAIL" and "STAY_IN_WAREHOUSE" both give 疑难. An unknown name, or null, falls
        /// through to 在途1 instead of failing. Matching is exact, including case.
        /// </summary>
        public static string GetLogisticsStateByState(string state)
        {
            switch (state)
            {
                case "GOT": return DataConvert.ToString((int)EnumLogisticsState.揽件);
                case "ARRIVAL": return DataConvert.ToString((int)EnumLogisticsState.在途1);
                case "DEPARTURE": return DataConvert.ToString((int)EnumLogisticsState.在途1);
                case "ONROAD": return DataConvert.ToString((int)EnumLogisticsState.在途1);
                case "SEND": return DataConvert.ToString((int)EnumLogisticsState.派件);
                case "SIGN": return DataConvert.ToString((int)EnumLogisticsState.签收);
                case "SIGN_ON_BEHALF": return DataConvert.ToString((int)EnumLogisticsState.签收);
                case "REJECTION": return DataConvert.ToString((int)EnumLogisticsState.退签或异常签收);
                case "FAIL": return DataConvert.ToString((int)EnumLogisticsState.疑难);
                case "STAY_IN_WAREHOUSE": return DataConvert.ToString((int)EnumLogisticsState.疑难);
                case "RETURN": return DataConvert.ToString((int)EnumLogisticsState.退回);
                default: return DataConvert.ToString((int)EnumLogisticsState.在途1);
            }
        }
    }
}
