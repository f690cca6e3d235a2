/*
 * Holds tool-wide state as static members. Initial records the tool view and its code, then
 * registers the given connection string with ToolServer under that code. ConnString asks
 * ToolServer for it again on each read. Until Initial runs, ToolCode is empty and ToolView is
 * null.
 */
using System;
using Renrafen.ToolBox.Tool;

namespace jalrero.CopyTool.Common
{
    public static class CommonData
    {
        static string _toolCode = String.Empty;

        public static String ToolCode
        {
            get { return _toolCode; }
        }
        static string _connString = string.Empty;
        static ToolViewBase _toolViewBase ;
        public static ToolViewBase ToolView
        {
            get
            {
                return _toolViewBase;
            }
        }

        public static string ConnString
        {
            get
            {
                // The value comes from ToolServer under the current tool code, so it reflects
                // whatever Initial registered.
                return ToolServer.GetDbConnString(_toolCode);
            }
        }


        public static void Initial(ToolViewBase toolViewBase,string connString)
        {
            _toolCode = toolViewBase.Code;
            _toolViewBase = toolViewBase;
            // The code is taken from the view first, so the string is registered under the same
            // key that ConnString later reads.
            ToolServer.SetDdConnString(_toolCode, connString);
        }
    }
}
