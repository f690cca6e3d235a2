/*
 * Holds the tool's process-wide state in static fields. Initial must run first: it records the
 * view and its Code and registers the connection string with ToolServer under that code.
 * ConnString then asks ToolServer for the string by code on each read, and Task is a freely
 * settable shared current task.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.ToolDataAccess;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.Common
{
    public static class CommonData
    {
        static string _toolCode = string.Empty;
        static string _connString = string.Empty;
        static Sp_task _spTask = null;
        private static ToolViewBase _toolViewBase;
        public static string ToolCode
        {
            get { return _toolCode; }
        }

        public static ToolViewBase ToolView
        {
            get { return _toolViewBase; }
        }

        public static Sp_task Task
        {
            get { return _spTask; }
            set { _spTask = value; }
        }

        public static string ConnString
        {
            get
            {
                string connString = ToolServer.GetDbConnString(_toolCode);

                return connString;
            }
        }


        public static void Initial(ToolViewBase toolViewBase, string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            ToolServer.SetDdConnString(_toolCode, connString);
 
        }
    }
}
