// BillOrderSortSettingDao: no part of this tool holds it; written after the Amazon tool's BillOrderSortSettingDao (part 003), the tool its files follow.
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.IDao;
using Renrafen.DataUtil;
using System.Collections.Generic;
namespace jalrero.TalvoVia.Dao
{
    public class BillOrderSortSettingDao : CommonBaseDao, IBillOrderSortSettingDao
    {
        public IList<Bill_column> GetAllColumn()
        {
           var billColumList= Session.GetAllEntity<Bill_column>(); 
           return billColumList;
        }
        public Bill_column GetColumnByColumnCode(string code)
        {  
            // The code is passed as a parameter; only columnName and columnCode are loaded, and
            // the first matching row is returned.
            string whereSql = " columncode={0}";
            var billColum = Session.GetFristEntityByWhere<Bill_column>(whereSql, new object[] { code }, new string[] { "columnName","columnCode"});
            return billColum;
        }
    }
}
