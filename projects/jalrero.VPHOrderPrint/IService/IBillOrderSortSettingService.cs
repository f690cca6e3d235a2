// IBillOrderSortSettingService: written from its implementer (BillOrderSortSettingService.cs): its public members.
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;

namespace jalrero.VPHOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
