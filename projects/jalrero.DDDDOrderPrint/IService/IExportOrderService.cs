// IExportOrderService: the service interface of ExportOrderService, written from it and ExportOrderPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Data;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IExportOrderService
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        DataTable GetWaitSendOrderTable(IList<int> orderIdList);
    }
}
