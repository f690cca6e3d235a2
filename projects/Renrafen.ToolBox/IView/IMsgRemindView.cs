/*
 * Declares the message reminder view, which is public. ShowMsg takes Sys_msg entities from
 * DbEntity rather than view entities.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 消息提示窗口接口，L4
    /// </summary>
    public interface IMsgRemindView : IViewBase
    {
        /// <summary>
        /// 消息提示窗口的Presenter
        /// </summary>
        IMsgRemindPresenter Presenter
        {
            get;
            set;
        }

        void ShowMsg(IList<Sys_msg> msgList);
    }
}
