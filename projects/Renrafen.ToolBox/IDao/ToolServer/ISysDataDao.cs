/*
 * Declares reads of system records, either all of them or one selected by its sysId.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    internal interface ISysDataDao : IDaoBase
    {
        IList<Sys_sysInfo> GetSysInfos();

        Sys_sysInfo GetSysInfoById(int sysId);
    }
}
