/*
 * Declares message operations: mark one read, read the latest or history lists as view entities,
 * and delete a list of messages.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    internal interface IMsgService : IServiceBase
    {
        void SetMsgRead(Sys_msg msg);

        IList<MsgViewEntity> GetLatestMsg();

        IList<MsgViewEntity> GetHistotyMsg();

        void DelMsgs(IList<Sys_msg> msgList);
    }
}
