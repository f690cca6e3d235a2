using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CreateVideo.Common
{
    /// <summary>
    /// 工具的公共数据：工具代码、工具视图、数据库连接、最近任务（与手机详情工具的CommonData同形）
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
        /// 最近任务
        /// </summary>
        public static Sp_task Task { get; set; }

        /// <summary>
        /// 工具数据库连接串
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
