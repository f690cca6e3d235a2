/*
 * Holds the tool's process-wide context. Initial must run first: it stores the view, the view's
 * Code and the connection string, and registers that string with ToolServer under the code. Until
 * then ToolCode is empty and ToolView is null.
 */
using Renrafen.ToolBox.Tool;

namespace jalrero.XPOrderPrint.Common
{
    public static class CommonData
    {
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            _connString = connString;
            ToolServer.SetDdConnString(_toolCode, connString);
        }

        public static string _toolCode = string.Empty;
        private static ToolViewBase _toolViewBase = null;
        public static string _connString = string.Empty;

        #region 新接口

        public static string ToolCode { get { return _toolCode; } }

        public static ToolViewBase ToolView { get { return _toolViewBase; } }

        /// <summary>
        /// Reads the string back from ToolServer by tool code instead of returning _connString, so
        /// it reflects whatever ToolServer currently holds for that code.
        /// </summary>
        public static string ConnString { get { return ToolServer.GetDbConnString(_toolCode); } }        

        #endregion
    }
}
