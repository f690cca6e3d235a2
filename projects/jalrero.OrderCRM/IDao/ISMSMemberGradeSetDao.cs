// ISMSMemberGradeSetDao: the interface of the SMS marketing tool's SMSMemberGradeSetDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSMemberGradeSetDao
    {
        void UpdateMemberGrade(IList<Sys_MemberGrade> memberGradeList, bool isCreat);
    }
}
