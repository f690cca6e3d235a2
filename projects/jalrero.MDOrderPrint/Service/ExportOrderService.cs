/*
 * Export service over an injected DAO. It reads the available export fields, saves the user's
 * hidden and chosen field lists, and fetches the rows for the chosen order ids as a DataTable. It
 * inherits CommonBaseService and carries a settable ToolCode string.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.MDOrderPrint.DbEntity;
using jalrero.MDOrderPrint.IDao;
using jalrero.MDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.MDOrderPrint.Service
{
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        private IExportOrderDao _dao;

        #region 构造函数
        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }
        #endregion

        public string ToolCode
        {
            get;
            set;
        }

        /// <summary>
        /// 获取所有导出字段
        /// </summary>
        /// <returns></returns>
        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// 保存打印字段
        /// </summary>
        /// <param name="hiddenFieldList"></param>
        /// <param name="choosedFieldList"></param>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            // Both lists go to the DAO in a single call, with no checks here.
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// 获取需要导出的订单列表
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            // Returns the DAO's table as is; which rows it holds follows orderIdList.
            return _dao.GetExportOrderTable(orderIdList);
        }
    }
}
