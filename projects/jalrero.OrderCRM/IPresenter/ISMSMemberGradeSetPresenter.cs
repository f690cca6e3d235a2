// ISMSMemberGradeSetPresenter: the interface of the SMS marketing tool's SMSMemberGradeSetPresenter (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface ISMSMemberGradeSetPresenter
    {
        void Start();
        IList<Sys_MemberGrade> GetMemberGradeList();
        void UpdateMemberGrade(IList<Sys_MemberGrade> memberGradeList, bool isCreat);
        bool UpdateHistoryMemberInfo();
        void Dispose();
    }
}
