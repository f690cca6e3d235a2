// ExportOrderService: the order export service of ExportOrderPresenter (the fields to export and the order table); no part of this tool holds it,
// written after the Kuaishou tool's copy (part 109).
using System.Collections.Generic;
using System.Data;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Service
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
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// Both lists go to the DAO together, which stores hidden and chosen fields in one save.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }

        public DataTable GetExportOrderTable(IList<Bill_order> listOrder)
        {
            return _dao.GetExportOrderTable(listOrder);
        }
    }
}
