/*
 * Manages the export field layout and builds the order export table. Each method passes its
 * arguments straight to the injected export data-access object and returns whatever that object
 * gives back.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.Data;
using Renrafen.ToolBox;
using Pop;
using System.Collections;
using jalrero.Common;
using jalrero.Common.Common;
namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 导出Excel服务
    /// </summary>
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        /// <summary>
        /// Assigned only in the constructor; all three methods depend on it.
        /// </summary>
        private IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }

        public string ToolCode { get; set; }

        /// <summary>
        /// 获取
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            // Both lists go to the data-access layer in one call, so the hidden and chosen sets
            // are saved together.
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 导出订单得到DataTable
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList, bool isExportOrder)
        {
            // isExportOrder is forwarded unchanged alongside the order ids; the columns and rows
            // of the table come entirely from the data-access call.
            return _dao.GetExportOrderTable(orderIdList, isExportOrder);
        }
    }
}
