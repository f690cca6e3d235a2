// IBillOrderSortSettingService: the interface of BillOrderSortSettingService (projects/jalrero.SnOrderPrint/Service/BillOrderSortSettingService.cs), written from that implementer; no part holds it.
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
