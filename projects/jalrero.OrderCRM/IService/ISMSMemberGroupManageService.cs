// ISMSMemberGroupManageService: the interface of the SMS marketing tool's SMSMemberGroupManageService (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSMemberGroupManageService
    {
        int GetMemberGoupCount(string groupName);
        IList<Sys_MemberGruop> GetMemberGroupList();
        void DeleteMemberGroup(int id, string groupName);
        Sys_MemberGruop GetMemberGroupInfo(int id);
    }
}
