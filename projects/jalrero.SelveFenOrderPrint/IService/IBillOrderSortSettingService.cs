// IBillOrderSortSettingService: the interface that BillOrderSortSettingService implements and its callers use (no part holds it); written from BillOrderSortSettingService's public members.
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using jalrero.SelveFenOrderPrint.IService;
using Renrafen.ToolBox.Tool;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.IDao;

namespace jalrero.SelveFenOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns,string sortType);
    }
}
