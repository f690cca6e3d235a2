/*
 * Holds shared state for the import tool. Initial records the tool's code and view and registers
 * the connection string with ToolServer under that code. ConnString later reads it back through
 * the same code.
 */
using Renrafen.ToolBox.Tool;
using System.Windows;
using System.Windows.Controls;

namespace jalrero.ImportTool.Common
{
    /// <summary>
    /// 公用数据。工具包
    /// </summary>
    public static class CommonData
    {
        private static string _toolCode = string.Empty;
        private static ToolViewBase _toolViewBase = null;
        private static string _connString = string.Empty;

        /// <summary>
        /// Call this first: until it runs, ToolCode is empty, ToolView is null and ConnString looks
        /// up an unset code. A null toolViewBase throws when its Code is read.
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
        }

        /// <summary>
        /// 工具code
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }


        /// <summary>
        /// 工具界面
        /// </summary>
        public static  ToolViewBase ToolView
        {
            get { return _toolViewBase; }
        }

        public static string ConnString
        {
            get
            {
                // Reads the value stored in ToolServer under the current code, so it reflects
                // whatever ToolServer holds for that key.
                return ToolServer.GetDbConnString(_toolCode);
            }
        }

    }
}
