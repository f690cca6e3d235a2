// AppConst: the settings section that this tool's services read their user settings under; no part holds it. "AppConfig" is the section
// that the other order tools read and write the same keys under (e.g. PDDExpressSearch/NoExpressTime, part 133 and BillOrderExpressSearchView, part 236).
namespace jalrero.DDDDOrderPrint.Common
{
    public static class AppConst
    {
        /// <summary>
        /// 系统配置节
        /// </summary>
        public const string System = "AppConfig";
    }
}
