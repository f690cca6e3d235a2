// ISMSAddMemberGroupDao: the interface of the SMS marketing tool's SMSAddMemberGroupDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSAddMemberGroupDao
    {
        bool CheckGroupNameRepeat(string groupName);
        void AddMemberGroup(Sys_MemberGruop membergroup);
    }
}
