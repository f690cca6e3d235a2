// IExportOrderService: the interface of the SMS marketing tool's ExportOrderService (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;
using jalrero.OrderCRM.IService;

namespace jalrero.OrderCRM.IService
{
    public interface IExportOrderService
    {
        string ToolCode { get; set; }
        DataTable GetExportOrderTable(IList<SMSSendLog> orderIdList,int sendState);
    }
}
