// ISMSAddMemberGroupService: the interface of the SMS marketing tool's SMSAddMemberGroupService (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface ISMSAddMemberGroupService
    {
        bool CheckGroupNameRepeat(string groupName);
        void AddMemberGroup(Sys_MemberGruop membergroup);
    }
}
