/*
 * Reads system-type records through the Session inherited from BaseDao. One method fetches a
 * filtered list and the other fetches a single row by key.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Dao.ToolServer
{
    /// <summary>
    /// 系统数据库DAO操作数据库方法实现类
    /// </summary>
    class SysDataDao : BaseDao, ISysDataDao
    {
        /// <summary>
        /// 获取系统数据库系统类型信息
        /// </summary>
        /// <returns></returns>
        public IList<Sys_sysInfo> GetSysInfos()
        {
            // The {0} placeholder is filled from parameterArray, so this selects rows where del
            // equals 0.
            const string sqlStr = "del={0}";
            object[] parameterArray = { 0 };
            return Session.GetEntityListByWhere<Sys_sysInfo>(sqlStr, parameterArray);
        }

        /// <summary>
        /// 通过系统ID获取系统信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            // Looks the row up by its key value, sysId.
            return Session.GetEntityByKey<Sys_sysInfo>(sysId);
        }
    }
}
