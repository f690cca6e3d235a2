/*
 * Reads bill column definitions through the shared session from CommonBaseDao, either the whole
 * list or the first column whose columncode matches.
 */
using System;
using System.Collections.Generic;
using jalrero.WMOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WMOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WMOrderPrint.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao
    {
        public IList<Bill_column> GetAllColumn()
        {
            return Session.GetAllEntity<Bill_column>();
        }

        public Bill_column GetColumnByColumnCode(string code)
        {
            // Single quotes are doubled so the code can sit inside the SQL string literal, and a
            // null code is matched as an empty string.
            string strWhere = " columncode='" + (code ?? string.Empty).Replace("'", "''") + "'";
            return Session.GetFristEntityByWhere<Bill_column>(strWhere, null, "columnName", "columnCode");
        }


    }
}
