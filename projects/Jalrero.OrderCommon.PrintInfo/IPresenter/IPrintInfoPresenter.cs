using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using System.Windows.Forms;

namespace Jalrero.OrderCommon.PrintInfo.IPresenter
{
    /// <summary>
    /// Presenter for the print history view; it forwards counting, paging, lookup and reprint to
    /// the print info service.
    /// </summary>
    public interface IPrintInfoPresenter : IPresenterBase
    {
        void Start(int sysId);

        /// <summary>
        /// Lets the user decide how to proceed when an order number appears more than once; the
        /// caller acts on the returned DialogResult.
        /// </summary>
        DialogResult ShowRepeatedOrderCodeTips();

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
        /// 检查是否打开工具
        /// </summary>
        /// <param name="toolName">工具名称</param>
        bool CheckIsOpen(string toolName);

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
        /// Returns a single record for the order number, whereas GetListEntityByOrderCode returns
        /// every record sharing that order's batch.
        /// </summary>
        Bill_printInfo GetPrintInfoByOrderCode(int sysId, string orderCode);

        /// <summary>
        /// 展示导出界面
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="exportLogIdList">导出日志ID列表</param>
        /// <param name="printInfoEntity">打印记录查询类</param>
        /// <param name="ColNameList">列名列表</param>
        /// <param name="ExportSource">导出来源</param>
        void ShowExportView(int sysId, IList<int> exportLogIdList, PrintInfoEntity printInfoEntity, IList<string> ColNameList, string ExportSource);

        /// <summary>
        /// 根据订单Code，获取该订单的所有同批号的打印记录
        /// </summary>
        /// <param name="sysId">系统标识</param>
        /// <param name="orderocde">订单号码</param>
        /// <returns></returns>
        IList<Bill_printInfo> GetListEntityByOrderCode(int sysId, string orderocde);
    }
}
