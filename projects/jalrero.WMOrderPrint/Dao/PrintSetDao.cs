/*
 * Reads and writes the print settings, which the code treats as a single record: reads take the
 * first row found, and saves insert or update it by its key.
 */
using jalrero.WMOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using RenrafenCommonUtil;
using jalrero.WMOrderPrint.IDao;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Data;

namespace jalrero.WMOrderPrint.Dao
{
     public class PrintSetDao:CommonBaseDao,IPrintSetDao
    {

         public Bill_printSet GetPrintSet()
         {
             return Session.GetFristEntityByWhere<Bill_printSet>("1=1", null);
         }

         public void SavePrintSet(Bill_printSet entity)
         {
             Session.InsertOrUpdateByKey<Bill_printSet>(entity);
         }
    }
}
