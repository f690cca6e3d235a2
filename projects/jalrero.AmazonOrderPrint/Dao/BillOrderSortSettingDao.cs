/*
 * Reads bill_column rows through the inherited Session: either every row, or the first row whose
 * columncode matches a given code.
 */
using jalrero.AmazonOrderPrint.Common;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;
using Renrafen.DataUtil;
using System.Collections.Generic;
namespace jalrero.AmazonOrderPrint.Dao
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
            string whereSql = " columncode={0}";
            // The code fills the {0} placeholder as an argument, and columnName and columnCode are
            // the fields named for the result.
            var billColum = Session.GetFristEntityByWhere<Bill_column>(whereSql, new object[] { code }, new string[] { "columnName","columnCode"});
            return billColum;
        }
    }
}
