/*
 * Reads and writes member records through the base session. Callers look a member up by name,
 * mobile and shop, then either update the entity they found or insert a new one.
 */
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderCRM.Dao
{
    public class ImportMemberInfoDao : CommonBaseDao, IImportMemberInfoDao, IDaoBase
    {
        public void UpdateMemberInfo(Sys_MemberInfo memberinfo)
        {
            this.Session.UpdateByKey<Sys_MemberInfo>(memberinfo);
        }
        public void InsertMemberInfo(Sys_MemberInfo memberinfo)
        {
            this.Session.Insert<Sys_MemberInfo>(memberinfo);
        }
        /// <summary>
        /// Quotes are doubled in name and mobile, while shopid is an int and goes in bare; only the
        /// first matching row comes back.
        /// </summary>
        public Sys_MemberInfo GetMemberInfo(string memberName, string mobile, int shopid)
        {
            Sys_MemberInfo info = this.Session.GetFristEntityByWhere<Sys_MemberInfo>(
                "memberName ='" + EscapeSql(memberName) + "' and mobile='" + EscapeSql(mobile) + "' and shopid ="+shopid);
            return info;
        }
    }
}
