/*
 * Reads and clears configuration stored by section group and section name. System settings come
 * back as a raw DataTable of non-deleted rows, user settings as a key/value dictionary, and a user
 * section can be deleted as a whole.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.DataUtil.Sql;
using System.Data;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    internal class ConfigDataDao : BaseDao, IConfigDataDao
    {
        public DataTable GetSysConfigData(string sectionGroup, string section)
        {
            string whereStr = "sectionGroup={0} and sectionName={1} and del=0";
            object[] parm = new object[] { sectionGroup, section };
            return Session.GetDataTable<Sys_sysConfig>(whereStr, parm);
        }

        public Dictionary<string, string> GetUserConfigBySection(string sectionGroup, string section)
        {
            // The user query has no del filter.
            string whereStr = "sectionGroup={0} and sectionName={1}";
            object[] parm = new object[] { sectionGroup, section };
            DataTable dt = Session.GetDataTable<Sys_userConfig>(whereStr, parm);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            if (dt == null || dt.Rows.Count <= 0)
            {
                return dic;
            }
            
            string key = string.Empty;
            string value = string.Empty;
            // Each row's configKey maps to its configValue, and a repeated key keeps the later
            // row's value. No rows give an empty dictionary, never null.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                key = DataConvert.ToString(dt.Rows[i]["configKey"]);
                value = DataConvert.ToString(dt.Rows[i]["configValue"]);
                dic[key] = value;
            }
  
            return dic;
        }

        public void DeleteUserConfigBySection(string sectionGroup, string section)
        {
            // Physically removes every user config row of the section instead of setting del. Both
            // names pass through DbUtil.OerateSpecialChar and are quoted.
            string sql = "delete from sys_userconfig where sectionGroup='" + DbUtil.OerateSpecialChar(sectionGroup) + "' and sectionname='" + DbUtil.OerateSpecialChar(section) + "'";
            Session.ExecuteNonQuery(sql);
        }
    }
}
