// IBillOrderSortSettingService: the service interface of BillOrderSortSettingService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
