using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;

namespace Jalrero.OrderCommon.PrintInfo.IService
{
    /// <summary>
    /// 打印记录的业务层
    /// </summary>
    public interface IPrintInfoService : IServiceBase
    {
        /// <summary>
        /// 获取打印记录列表项的个数
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="printInfoEntity">打印记录类体</param>
        /// <returns></returns>
        int GetPrintInfoListCount(int sysId, PrintInfoEntity printInfoEntity);

        /// <summary>
        /// 获取打印记录列表
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="printInfoEntity">打印记录类体</param>
        /// <param name="pageNum">页数码</param>
        /// <param name="pageSize">页大小</param>
        /// <returns></returns>
        IList<Bill_printInfo> GetPrintInfoList(int sysId, PrintInfoEntity printInfoEntity, int pageNum, int pageSize);

        /// <summary>
        /// 重新打印选中的记录
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="isPrint">是否预览后打印</param>
        /// <param name="printer">打印机</param>
        /// <param name="diPrintInfo">用于打印记录的订单</param>
        /// <returns></returns>
        string PrintAgain(int sysId, bool isPrint, string printer, Dictionary<string, IList<Bill_printInfo>> diPrintInfo);

        /// <summary>
        /// Single-record lookup by order number; when an order has several batch records, use
        /// GetListEntityByOrderCode to get them all.
        /// </summary>
        Bill_printInfo GetPrintInfoByOrderCode(int sysId, string orderCode);

        /// <summary>
        /// 检测打印记录表是否为 Sqlite 数据库（以此判断是否为自定义打印插件）
        /// </summary>
        /// <param name="sysId">系统标识</param>
        bool CheckSqliteEnvironment(int sysId);

        /// <summary>
        /// 根据订单Code，获取该订单的所有同批号的打印记录
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="orderocde">订单号码</param>
        /// <returns></returns>
        IList<Bill_printInfo> GetListEntityByOrderCode(int sysId, string orderocde);
    }
}
