/*
 * Declares error reporting: send an exception with feedback, a SQLite error hook, the latest tool
 * used, and all client tools as a string map.
 */
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    internal interface IExceptionService : IServiceBase
    {
        void SendErrorInfo(Exception ex, string userFeedBack);
        void SqliteErrorInfo();
        string GetLatestUseTool();

        Dictionary<string, string> GetAllClientTool();
    }
}
