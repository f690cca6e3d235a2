// PrintSetDao: the print settings (bill_printSet) that PrintSetService takes; no part of this tool holds it, written after the Douyin factory
// and Pinduoduo tools' copy (part 124).
using jalrero.BRINERENOrderPrint.DbEntity;
using jalrero.BRINERENOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.BRINERENOrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao, IDaoBase
    {
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        public void SavePrintSet(Bill_printSet entity)
        {
            if (entity.Id > 0)
            {
                Session.UpdateByKey(entity);
            }
            else
            {
                Session.Insert(entity);
            }
        }
    }
}
