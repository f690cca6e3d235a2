// IBillOrderSortSettingService: the service interface of BillOrderSortSettingService, as the Kuaishou tool's (no part of this tool holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
