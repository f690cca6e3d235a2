// IExportOrderService: written from its implementer ExportOrderService (its public members).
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

namespace jalrero.IxvonexOrderPrint.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList, bool isExportOrder);
    }
}
