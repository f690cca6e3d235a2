/*
 * Holds process-wide tool state in static fields. Initial records the tool view and its code, and
 * hands the connection string to ToolServer under that code. ConnString asks ToolServer on each
 * read rather than keeping its own copy, so Initial must run first.
 */
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Common
{
    /// <summary>
    /// 程序全局变量
    /// </summary>
    public static class CommonData
    {
        static string _toolCode = string.Empty;

        static ToolViewBase _toolViewBase = null;

        static string _connString = string.Empty;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="toolViewBase">工具基类</param>
        /// <param name="connString">数据库连接字符串</param>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
        }

        /// <summary>
        /// 工具编码
        /// </summary>
        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }

        /// <summary>
        /// 工具基类
        /// </summary>
        public static ToolViewBase ToolView
        {
            get
            {
                return _toolViewBase;
            }
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public static string ConnString
        {
            get
            {
                // The lookup uses the current tool code on every read, so a later Initial with
                // another view changes the string returned here.
                return ToolServer.GetDbConnString(_toolCode);
            }
        }
    }
}
