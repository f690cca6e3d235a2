// IUpdateSysDataDao: the interface of the SMS marketing tool's UpdateSysDataDao (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface IUpdateSysDataDao
    {
        void UpdateData(Session seesion, string lastUpdatetime, string updateTimeNow, int sysid);
        IList<Sys_MemberInfo> UpdateMemberGrade(int shopid);
        IList<Sys_MemberGrade> GetMemberGrade();
        void UpdateMemberGrade(Sys_MemberInfo memberInfo);
        void UpdateMemberGroupInfo(Sys_MemberGruop membergroup);
        IList<Sys_MemberGruop> GetMemberGroupList();
    }
}
