// IColumnShowsSetService: the service interface of ColumnShowsSetService, written from it and its callers (no part holds it).
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;

using jalrero.SnOrderPrint.IDao;

using jalrero.SnOrderPrint.DbEntity;

namespace jalrero.SnOrderPrint.IService
{
    public interface IColumnShowsSetService
    {
        void UpdateBillColumn(Bill_column column);
    }
}
