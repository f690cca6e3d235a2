/*
 * Reads and updates shipping-template rows in sys_shipTemplate through the inherited Session
 * property, so the shared tool code must be set before any call. Lookups return either raw
 * DataTables of ids and names or single template entities found by key or by name.
 */
using System.Linq;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Common;
using System.Data;

namespace Jalrero.OrderCommon.DzmdInfo.Dao
{
    public class DzmdShipTemplateDao : CommonBaseDao, IDzmdShipTemplateDao
    {
        public DataTable GetShowShipCompnay()
        {
            // Lists templates that are both shown and flagged isdzmd, keeping only those whose id
            // does not appear as the prototypeId of any template row.
            string sql = "select id,shipTemplateName from sys_shipTemplate where show=1 and isdzmd=1 and id not in(select prototypeId from sys_shipTemplate)";
            return Session.GetDataTable(sql);
        }

        public int GetCompanyID(int id)
        {
            return Session.GetEntityByKey<Sys_shipTemplate>(id).Shipcompanyid;
        }

        public Sys_shipTemplate GetShipIdByName(string name)
        {
            return Session.GetFristEntityByWhere<Sys_shipTemplate>("shipTemplateName={0}", name);
        }

        public DataTable GetCompanyIds()
        {
            // Grouping on the company id gives one row per distinct company among the shown
            // templates.
            string sql = @"select shipCompanyId from sys_shipTemplate where show=1 group by shipCompanyId";
            return Session.GetDataTable(sql);
        }

        public DataTable GetShipCompanyIds()
        {
            string sql = @"select shipcompanyid from sys_shipTemplate where isdzmd=1 group by shipcompanyid";
            return Session.GetDataTable(sql);
        }

        public void UpdateCNPrintInfo(string info, int id)
        {
            // The values go in as {0} and {1} placeholders handed to ExecuteNonQuery, not as text
            // joined into the statement.
            string sql = "update sys_shipTemplate set cnPrintPrdInfo={0} where id={1}";
            this.Session.ExecuteNonQuery(sql, info, id);
        }
    }
}
