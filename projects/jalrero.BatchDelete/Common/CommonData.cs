using Renrafen.ToolBox.Tool;

namespace jalrero.BatchDelete.Common
{
    /// <summary>
    /// 公共数据模块
    /// </summary>
    public static class CommonData
    {
        /// <summary>
        /// 工具代码
        /// </summary>
        private static string _toolCode = string.Empty;

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        private static string _connString = string.Empty;

        /// <summary>
        /// 工具代码
        /// </summary>
        public static string ToolCode
        {
            // Stays an empty string until Initial is called.
            get { return _toolCode; }
        }

        /// <summary>
        /// 工具视图
        /// </summary>
        private static ToolViewBase _toolViewBase;

        /// <summary>
        /// 工具视图
        /// </summary>
        public static ToolViewBase ToolView
        {
            // Stays null until Initial is called.
            get { return _toolViewBase; }
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnString
        {
            // Reads the setting back through the tool code on each access rather than from the
            // stored field, so it stays empty-keyed until Initial has run.
            get { return ToolServer.GetDbConnString(_toolCode); }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="toolViewBase">工具视图</param>
        /// <param name="connString">数据库连接字符串</param>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            // Must run before the connection setting is stored below, because that setting is
            // keyed by this code.
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;

            //设置数据库连接
            ToolServer.SetDdConnString(_toolCode, connString);
        }
    }
}
