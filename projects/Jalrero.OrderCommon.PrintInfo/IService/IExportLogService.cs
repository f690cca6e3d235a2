using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using System.Data;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;

namespace Jalrero.OrderCommon.PrintInfo.IService
{
    /// <summary>
    /// 打印记录的业务层
    /// </summary>
    public interface IExportLogService : ICommonServiceBase
    {
        /// <summary>
        /// Exports exactly the rows whose ids are listed, as opposed to the overload that exports
        /// by query and start position; the table holds only the columns in ColNameList.
        /// </summary>
        DataTable GetExportLogTable(int sysId, IList<int> orderIdList, IList<string> ColNameList);

        /// <summary>
        /// 获取导出表信息
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="printInfoEntity">打印表查询类</param>
        /// <param name="Index">起始位置</param>
        /// <param name="ColNameList">导出的列表</param>
        /// <returns></returns>
        DataTable GetExportLogTable(int sysId, PrintInfoEntity printInfoEntity, int Index, IList<string> ColNameList);

        /// <summary>
        /// 获取导出总条数
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="printInfoEntity">打印表查询类</param>
        /// <returns></returns>
        int GetExportLogTotal(int sysId, PrintInfoEntity printInfoEntity);
    }
}
