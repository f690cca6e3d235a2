/*
 * Holds process-wide tool state. Initial records the tool code and view, registers the connection
 * string with ToolServer under that code, and applies the embedded elmorder.sql table script
 * through a new session. ToolCode, ToolView and ConnString read this state back, so they return
 * empty or null values until Initial has run.
 */
using Renrafen.ToolBox.Tool;
namespace jalrero.ELMDDOrderPrint.Common
{
    /// <summary>
    /// 资料类
    /// </summary>
    public static class CommonData
    {
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
            Jalrero.OrderCommon.Common.ModuleTables.Apply(new Renrafen.DataUtil.Session(Renrafen.CommonUtil.AppConfig.DbType, connString), typeof(CommonData).Assembly, "elmorder.sql");
        }
        /// <summary>
        /// 工具代码
        /// </summary>
        public static string ToolCode
        {
            get { return CommonData._toolCode; }
        }
        private static string _toolCode = string.Empty;

        /// <summary>
        /// 工具视图类
        /// </summary>
        public static ToolViewBase ToolView
        {
            get { return CommonData._toolViewBase; }
        }
        private static ToolViewBase _toolViewBase = null;

        public static string ConnString
        {
            // Looked up in ToolServer on each read, keyed by the code stored in Initial.
            get { return ToolServer.GetDbConnString(_toolCode); }
        }
        private static string _connString = string.Empty;

    }
}
