/*
 * Declares a message presenter that starts from an id, marks one message read, deletes a list, and
 * exposes a ViewHided event alongside OnViewHide.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface IMsgPresenter : IPresenterBase
    {
        void Start(string id);

        void OnReadMsg(Sys_msg msg);

        void OnDelMsg(IList<Sys_msg> msgList);

        void OnViewHide();

        event EventHandler ViewHided;
    }
}
