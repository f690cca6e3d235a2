/*
 * Presenter contract keyed by ship template. Start takes a template ID, GetDzmdInfo returns
 * DzmdEntity rows for a template, and helpers return companies as a DataTable, map an int id to a
 * company ID, and find a Sys_shipTemplate by name.
 */
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface IDzmdShipTemplatePresenter : IPresenterBase
    {
        DataTable GetShowShipCompnay();
        IList<DzmdEntity> GetDzmdInfo(int templateID);
        void Start(int templateId);
        int GetCompanyID(int id);
        Sys_shipTemplate GetShipIdByName(string name);
    }
}
