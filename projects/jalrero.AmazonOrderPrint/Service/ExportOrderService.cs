/*
 * Passes export-field reading, saving of hidden and chosen field lists, and building a DataTable
 * for the given order ids straight to IExportOrderDao. It derives from CommonBaseService but
 * registers no DAO with it.
 */
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.CommonDialog.Common;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.AmazonOrderPrint.Service
{
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        private IExportOrderDao _dao;
        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }
        #region IExportOrderService 成员

        public string ToolCode { get;set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField( hiddenFieldList,  choosedFieldList);
        }

        /// <summary>
        /// The table's columns and rows come entirely from the DAO.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }
        #endregion
    }
}
