// IBillOrderSortSettingService: no part of this tool holds it; written after the Taobao order tool's IBillOrderSortSettingService (projects/jalrero.OrderPrint/IService/IBillOrderSortSettingService.cs), in this tool's namespace.
// IBillOrderSortSettingService: the service interface of BillOrderSortSettingService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.IDao;
using jalrero.AliC2MOrderPrint.IService;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
