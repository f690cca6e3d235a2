// IBillOrderSortSettingService: the service interface that BillOrderSortSettingPresenter calls, written from that caller after the Amazon tool's copy (no ZZPT part holds it or an implementer).
using jalrero.ZZPTOrderPrint.DbEntity;
using jalrero.ZZPTOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace jalrero.ZZPTOrderPrint.IService
{
    public interface IBillOrderSortSettingService
    {
        IList<Bill_column> GetAllColumn();
        Dictionary<string, string> GetSortColumn();
        string GetSortType();
        void SaveColumns(string columns, string sortType);
    }
}
