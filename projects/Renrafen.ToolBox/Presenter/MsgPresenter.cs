using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 消息列表：最新消息和历史消息，阅读、删除
    /// Message window. Start shows the latest and the history list, opened on the message id when
    /// one is given; reading marks a message read, deleting removes messages and shows the lists
    /// again.
    /// </summary>
    class MsgPresenter : IMsgPresenter
    {
        private IMsgView _msgView = null;
        private IMsgService _msgService = null;
        private string _curId = null;

        public MsgPresenter(IMsgView msgView, IMsgService msgService)
        {
            _msgView = msgView;
            _msgView.Presenter = this;
            _msgService = msgService;
        }

        public event EventHandler ViewHided;

        public void Start(string id)
        {
            _curId = id;
            _msgView.ShowView(_msgService.GetLatestMsg(), _msgService.GetHistotyMsg(), id);
        }

        public void OnReadMsg(Sys_msg msg)
        {
            if (msg == null)
            {
                return;
            }
            _msgService.SetMsgRead(msg);
        }

        public void OnDelMsg(IList<Sys_msg> msgList)
        {
            if (msgList == null || msgList.Count == 0)
            {
                return;
            }
            _msgService.DelMsgs(msgList);
            Start(_curId);
        }

        public void OnViewHide()
        {
            if (ViewHided != null)
            {
                ViewHided(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// 新消息提醒：显示新到的消息，可标为已读或打开消息列表
    /// </summary>
    class MsgRemindPresenter : IMsgRemindPresenter
    {
        private IMsgRemindView _msgRemindView = null;
        private IMsgService _msgService = null;

        public MsgRemindPresenter(IMsgRemindView msgRemindView, IMsgService msgService)
        {
            _msgRemindView = msgRemindView;
            _msgRemindView.Presenter = this;
            _msgService = msgService;
        }

        public void ShowMsg(IList<Sys_msg> msgList)
        {
            if (msgList == null || msgList.Count == 0)
            {
                return;
            }
            _msgRemindView.ShowMsg(msgList);
        }

        public void OnReadMsg(Sys_msg msg)
        {
            if (msg != null)
            {
                _msgService.SetMsgRead(msg);
            }
        }

        public void OnViewMsgDetail(string id)
        {
            ObjectGetter.GetPresenter<IMsgPresenter>().Start(id);
        }
    }
}
