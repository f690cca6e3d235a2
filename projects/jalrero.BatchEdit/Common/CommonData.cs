/*
 * Holds shared static state for the batch-edit tool. Initial records the tool view and its code,
 * and registers the connection string with ToolServer under that code. ConnString later reads the
 * string back from ToolServer using the same code. Task is a freely settable slot, so every caller
 * sees the Sp_task assigned last.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.Common
{
    public static class CommonData
    {
        #region 私有成员
        
        private static string _toolCode = string.Empty;
        private static string _connString = string.Empty;
        private static Sp_task _spTask = null;
        private static ToolViewBase _toolViewBase = null; 
        #endregion
        #region 属性

        public static string ToolCode
        {
            get
            {
                return _toolCode;
            }
        }


        public static Sp_task Task
        {
            get
            {
                return _spTask;
            }
            set
            {
                _spTask = value;
            }
        }

        public static ToolViewBase ToolView
        {
            get
            {
                return CommonData._toolViewBase;
            }
        }

        public static string ConnString
        {
            get
            {
                return ToolServer.GetDbConnString(CommonData._toolCode);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Call this before ToolView or ConnString are used, because ToolView stays null until it
        /// runs. toolViewBase must not be null, since its Code is read first.
        /// </summary>
        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
        }      

        #endregion

    }
}
