// IExportOrderPresenter: the interface of the SMS marketing tool's ExportOrderPresenter (no part holds it), written from its implementer's public members.
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IPresenter;
using jalrero.OrderCRM.IService;
using jalrero.OrderCRM.View;

namespace jalrero.OrderCRM.IPresenter
{
    public interface IExportOrderPresenter
    {
        IList<SMSSendLog> ExportOrderIdList { get; set; }
        int SendState { get; set; }
        void Start();
        DataTable GetExportOrderTable();
    }
}
