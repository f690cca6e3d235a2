/*
 * Passes export-field and export-table requests to the injected DAO: reading all export fields,
 * saving the hidden and chosen field lists, and building a DataTable for given order ids.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.Service
{
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        private IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }
        #region ICommonServiceBase

        public string ToolCode { get; set; }

        #endregion

        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// Both lists go to the DAO in a single call, so the hidden and chosen fields are saved
        /// together.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        /// <summary>
        /// The DataTable rows come from the DAO for the given order ids.
        /// </summary>
        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }
    }
}
