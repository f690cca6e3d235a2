/*
 * Holds tool-wide static state for the wireless description tool. Initial stores the tool view and
 * its code, and registers the given connection string with ToolServer under that code. ConnString
 * later reads it back from ToolServer using the same code. Task is a shared slot that any caller
 * can read or replace.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;
namespace jalrero.WirelessDesc.Common
{
    /// <summary>
    /// 无线描述公共数据
    /// </summary>
    public static class CommonData
    {
        #region 私有成员

        private static string _toolCode = string.Empty;

        private static string _connString = string.Empty;

        private static Sp_task _spTask = null;

        /// <summary>
        /// 工具类
        /// </summary>
        private static ToolViewBase _toolViewBase;

        #endregion

        #region 属性

        /// <summary>
        /// 工具编号
        /// </summary>
        public static string ToolCode
        {
            get { return _toolCode; }
        }

        /// <summary>
        /// 工具类
        /// </summary>
        public static ToolViewBase ToolView
        {
            get { return _toolViewBase; }
        }

        /// <summary>
        /// 任务内容
        /// </summary>
        public static Sp_task Task
        {
            get { return _spTask; }

            // No check is made on assignment, so null or any task simply overwrites the shared
            // value.
            set { _spTask = value; }

        }

        public static string ConnString
        {
            get 
            {
                // Nothing is cached here: every read asks ToolServer again using the current tool
                // code, so before Initial runs the lookup uses the empty code.
                return ToolServer.GetDbConnString(_toolCode);

            }
        }

        /// <summary>
        /// 初始化工具
        /// </summary>
        /// <param name="toolViewBase"></param>
        /// <param name="connString"></param>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            // The code must be stored before the SetDdConnString call below, because that call
            // uses it as the key that ConnString later reads with.
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);

        }

        #endregion

    }
}
