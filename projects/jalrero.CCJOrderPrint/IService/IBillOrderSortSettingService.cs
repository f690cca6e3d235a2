// IBillOrderSortSettingService: the interface of BillOrderSortSettingService (part 022), written from it with its public members (no part of this tool holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using jalrero.CCJOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
