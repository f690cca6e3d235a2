/*
 * Declares a public presenter that shows a list of messages, marks one read and opens a message's
 * detail by id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    public interface IMsgRemindPresenter : IPresenterBase
    {
        void ShowMsg(IList<Sys_msg> msgList);

        void OnReadMsg(Sys_msg msg);

        void OnViewMsgDetail(string id);
    }
}
