/*
 * Declares ship template and company lookups. Two return DataTables, one maps a template ID to
 * DzmdEntity records, one maps an id to a company ID, and one finds a template by name.
 */
using System.Collections.Generic;
using System.Data;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;

namespace Jalrero.OrderCommon.DzmdInfo.IService
{
    public interface IDzmdShipTemplateService : IServiceBase
    {

        DataTable GetShowShipCompnay();

        IList<DzmdEntity> GetDzmdInfo(int templateID);

        int GetCompanyID(int id);

        Sys_shipTemplate GetShipIdByName(string name);

        DataTable GetShipCompanyIds();
    }
}
