// BillOrderSortSettingDao: the columns the order list can sort by (bill_column), which no part of this tool holds; as the Kuaishou tool's copy of the Pinduoduo tool's (part 124).
using System.Collections.Generic;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.JdOrderPrint.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao, IDaoBase
    {
        public IList<Bill_column> GetAllColumn()
        {
            return base.Session.GetAllEntity<Bill_column>();
        }

        public Bill_column GetColumnByColumnCode(string code)
        {
            return Session.GetFristEntityByWhere<Bill_column>(" columncode={0}", new object[] { code ?? string.Empty }, new string[] { "columnName", "columnCode" });
        }
    }
}
