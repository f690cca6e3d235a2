// IExportOrderDao: the interface of the SMS marketing tool's ExportOrderDao (no part holds it), written from its implementer's public members.
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface IExportOrderDao
    {
        string ToolCode { get; set; }
        DataTable GetExportOrderTable(IList<SMSSendLog> orderIdList, int sendState);
    }
}
