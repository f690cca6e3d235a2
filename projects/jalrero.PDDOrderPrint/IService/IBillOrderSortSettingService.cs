// IBillOrderSortSettingService: written from its implementer (Service/BillOrderSortSettingService.cs): its public members.
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.PDDOrderPrint.DbEntity;
using jalrero.PDDOrderPrint.IDao;
using jalrero.PDDOrderPrint.IService;

namespace jalrero.PDDOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
