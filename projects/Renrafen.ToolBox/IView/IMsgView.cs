/*
 * Declares the message center view. ShowView receives two MsgViewEntity lists, latest and history,
 * plus a string id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 消息中心，L4
    /// </summary>
    interface IMsgView : IViewBase
    {
        /// <summary>
        /// 消息中心窗口的Presenter
        /// </summary>
        IMsgPresenter Presenter
        {
            get;
            set;
        }
        void ShowView(IList<MsgViewEntity> latestMsgList,
            IList<MsgViewEntity> historyMsgList,String id);
    }
}
