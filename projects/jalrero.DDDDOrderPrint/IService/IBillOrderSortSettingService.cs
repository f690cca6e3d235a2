// IBillOrderSortSettingService: the interface of BillOrderSortSettingService, written from it (no part holds it).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.DDDDOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string,string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns,string sortType);
    }
}
