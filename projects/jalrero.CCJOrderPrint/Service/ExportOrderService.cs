/*
 * Provides order export through IExportOrderDao: it loads the export field list, saves the split
 * between hidden and chosen fields, and builds a data table for the selected order ids. Every
 * method hands its work straight to the DAO.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.Service
{
    /// <summary>
    /// 导出订单服务实现类
    /// </summary>
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        /// <summary>
        /// Set once in the constructor.
        /// </summary>
        private IDao.IExportOrderDao _dao;

        public ExportOrderService(IDao.IExportOrderDao dao)
        {
            this._dao = dao;
        }

        #region IExportOrderService 成员

        /// <summary>
        /// Plain auto-property with no logic. None of the methods shown here reads it.
        /// </summary>
        public string ToolCode
        {
            get;
            set;
        }

        /// <summary>
        /// 获取导出订单的字段
        /// </summary>
        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// The hidden and chosen field lists are passed together in one DAO call, so both sides of
        /// the split are saved at the same time.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList,choosedFieldList);
        }

        /// <summary>
        /// The DAO builds the table for the given ids. No filtering or reshaping happens here.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }

        #endregion
    }
}
