// PrintSetDao: the Dao of this tool's print settings (no Suning part holds it), after the KS tool's copy, with the member its service calls.
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IDao;

namespace jalrero.SnOrderPrint.Dao
{
    public class PrintSetDao : CommonBaseDao, IPrintSetDao
    {
        /// <summary>
        /// 得到设置实体（打印设置只有一行）
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return this.Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }
    }
}
