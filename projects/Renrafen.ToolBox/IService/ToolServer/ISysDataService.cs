using System.Collections.Generic;

namespace Renrafen.ToolBox.IService.ToolServer
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 系统数据服务
    /// </summary>
    interface ISysDataService:IServiceBase
    {
        /// <summary>
        /// 获取电商系统列表
        /// </summary>
        /// <returns>电商系统列表</returns>
        IList<Sys_sysInfo> GetSysInfos();
        
        /// <summary>
        /// 获取电商系统信息
        /// </summary>
        /// <param name="sysId">系统ID</param>
        /// <returns></returns>
        Sys_sysInfo GetSysInfoById(int sysId);
    }
}
