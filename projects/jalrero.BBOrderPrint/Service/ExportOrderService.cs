// ExportOrderService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.BBOrderPrint.Service
{
    public class ExportOrderService : CommonBaseService, IExportOrderService
    {
        private IExportOrderDao _dao;

        public ExportOrderService(IExportOrderDao dao)
        {
            _dao = dao;
        }

        public string ToolCode { get; set; }

        public IList<Bill_exportField> GetAllExportField()
        {
            // The first call's result is discarded; the fields are read twice and only the second
            // read is returned.
            _dao.GetAllExportField();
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
    }
}
