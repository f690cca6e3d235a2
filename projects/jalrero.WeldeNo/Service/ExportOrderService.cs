// ExportOrderService: no part of this tool holds it; taken from the order query tool's (projects/jalrero.OrderSaleQuery/Service/ExportOrderService.cs), the same class of this tool's family, in this tool's namespace.
using System.Collections.Generic;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;
using jalrero.WeldeNo.IService;
using System.Data;

namespace jalrero.WeldeNo.Service
{
    /// <summary>
    /// A thin layer over IExportOrderDao for choosing which order fields are exported and for
    /// building the export table.
    /// </summary>
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        IExportOrderDao _dao;

        /// <summary>
        /// Every member calls the dao, so it must be given here.
        /// </summary>
        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }
        #region IExportOrderService 成员

        public string ToolCode
        {
            get;
            set;
        }

        public IList<Bill_exportField> GetAllExportField()
        {
            _dao.GetAllExportField();
            return _dao.GetAllExportField();
        }

        /// <summary>
        /// Both lists go to the dao together, so the hidden and chosen fields are saved as one set.
        /// </summary>
        public void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList)
        {
            _dao.SaveExportField(hiddenFieldList, choosedFieldList);
        }

        public DataTable GetExportOrderTable(IList<int> orderIdList)
        {
            return _dao.GetExportOrderTable(orderIdList);
        }

        /// <summary>
        /// The keys are sys ids, each paired with its own list of order ids.
        /// </summary>
        public DataTable GetExportOrderTable(Dictionary<int, IList<int>> sysIdAndOrderIdList)
        {
            return _dao.GetExportOrderTable(sysIdAndOrderIdList);
        }
        #endregion
    }
}
