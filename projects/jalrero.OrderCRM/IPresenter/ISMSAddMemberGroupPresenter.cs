// ISMSAddMemberGroupPresenter: the interface of the SMS marketing tool's SMSAddMemberGroupPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.WinForm;
using System.Windows.Forms;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSAddMemberGroupPresenter
    {
        void Start();
        bool CheckGroupNameRepeat(string groupName);
        void AddMemberGroup(Sys_MemberGruop membergroup);
        void Dispose();
    }
}
