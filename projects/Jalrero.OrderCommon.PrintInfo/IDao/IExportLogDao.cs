using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using System.Data;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.PrintInfo.IDao
{
    /// <summary>
    /// 导出Excel日志dao接口
    /// </summary>
    public interface IExportLogDao : ICommonDaoBase
    {
        /// <summary>
        /// 通过订单Id列表获取导出日志数据表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="orderIdList"></param>
        /// <param name="ColNameList"></param>
        /// <returns></returns>
        DataTable GetExportLogTable(int sysId, IList<int> orderIdList, IList<string> ColNameList);
        /// <summary>
        /// 通过导出条件 获取收件人列表
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printInfoEntity"></param>
        /// <param name="Index"></param>
        /// <param name="ColNameList"></param>
        /// <returns></returns>
        DataTable GetExportLogTable(int sysId, PrintInfoEntity printInfoEntity, int Index, IList<string> ColNameList);
        /// <summary>
        /// 获取导出日志总数
        /// </summary>
        /// <returns></returns>
        int GetExportLogTotal(int sysId, PrintInfoEntity printInfoEntity);
    }
}
