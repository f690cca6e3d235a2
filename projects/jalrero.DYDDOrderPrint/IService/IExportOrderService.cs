// IExportOrderService: the service interface of ExportOrderService, written from it and ExportOrderPresenter's calls (no part holds it).
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IExportOrderService : ICommonServiceBase
    {
        IList<Bill_exportField> GetAllExportField();
        void SaveExportField(IList<Bill_exportField> hiddenFieldList, IList<Bill_exportField> choosedFieldList);
        DataTable GetExportOrderTable(IList<int> orderIdList);
        DataTable GetExportOrderTable(IList<Bill_order> listOrder);
    }
}
