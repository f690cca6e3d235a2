// ISMSMemberGroupManagePresenter: the interface of the SMS marketing tool's SMSMemberGroupManagePresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSMemberGroupManagePresenter
    {
        void Start();
        void OnAddMemberGroup();
        IList<Sys_MemberGruop> GetMemberGroupList();
        int GetMemberGoupCount(string groupName);
        void DeleteMemberGroup(int id,string groupName);
        void GetMemberGroupInfo(int id);
        void Dispose();
    }
}
