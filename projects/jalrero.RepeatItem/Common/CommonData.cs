// The tool's shared data (tool code, tool view, database connection), set by ToolPresenter.OnInitialTool; written after jalrero.BatchDelete.Common.CommonData.
using Renrafen.ToolBox.Tool;

namespace jalrero.RepeatItem.Common
{
    /// <summary>
    /// 公共数据模块
    /// </summary>
    public static class CommonData
    {
        private static string _toolCode = string.Empty;

        private static ToolViewBase _toolViewBase;

        /// <summary>
        /// 工具代码
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }

        /// <summary>
        /// 工具视图
        /// </summary>
        public static ToolViewBase ToolView
        {
            get { return _toolViewBase; }
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnString
        {
            get { return ToolServer.GetDbConnString(_toolCode); }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
        }
    }
}
