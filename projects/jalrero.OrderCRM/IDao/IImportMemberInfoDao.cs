// IImportMemberInfoDao: the interface of the SMS marketing tool's ImportMemberInfoDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderCRM.Common;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface IImportMemberInfoDao
    {
        void UpdateMemberInfo(Sys_MemberInfo memberinfo);
        void InsertMemberInfo(Sys_MemberInfo memberinfo);
        Sys_MemberInfo GetMemberInfo(string memberName, string mobile, int shopid);
    }
}
