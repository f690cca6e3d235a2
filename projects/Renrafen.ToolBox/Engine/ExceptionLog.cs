// Stand-in for the missing page-automation engine's exception log (ExceptionLog): writes the exception and its message to the program's log.
using System;

namespace Renrafen.ToolBox.Engine
{
    public static class ExceptionLog
    {
        public static void WriteLog(Exception ex, string message)
        {
            Renrafen.CommonUtil.Log.WriteLog(message, ex);
        }
    }
}
