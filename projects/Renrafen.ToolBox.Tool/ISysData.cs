/*
 * Reads system notice records: a notice list with icons, the full Sys_sysInfo list, or one record
 * by its integer id.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 系统相关数据接口
    /// </summary>
    public interface ISysData
    {
        /// <summary>
        /// 获得首页公告列表，带图标
        /// </summary>      
        IList<BeanWithImg> GetSysInfoBeanImgs();

        IList<Sys_sysInfo> GetSysInfos();

        Sys_sysInfo GetSysInfoById(Int32 sysId);
    }
}
