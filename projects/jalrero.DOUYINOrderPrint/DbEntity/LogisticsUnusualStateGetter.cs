/*
 * Labels abnormal-delivery codes 0 to 4. Any other value falls back to the label for 0, 正常件, so a
 * bad code reads as a normal one.
 */
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.DbEntity
{
    public class LogisticsUnusualStateGetter
    {
        public static string GetLogisticsUnusualStateByInt(int state)
        {
            switch (state)
            {
                case 0: return "正常件";
                case 1: return "异常件";
                case 2: return "退回件";
                case 3: return "疑难件";
                case 4: return "退签或异常签收";
                default: return "正常件";
            }
        }
    }
}
