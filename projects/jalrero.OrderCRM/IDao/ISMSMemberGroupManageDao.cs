// ISMSMemberGroupManageDao: the interface of the SMS marketing tool's SMSMemberGroupManageDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSMemberGroupManageDao
    {
        IList<Sys_MemberGruop> GetMemberGroupList();
        int GetMemberGoupCount(string groupName);
        void DeleteMemberGroup(int id, string groupName);
        Sys_MemberGruop GetMemberGroupInfo(int id);
    }
}
