// PrintSetDao: the print settings dao that PrintSetService takes; no part of this tool holds it, written after the Pinduoduo tool's copy (part 124).
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;

namespace jalrero.DYDDOrderPrint.Dao
{
    /// <summary>
    /// 打印设置类
    /// </summary>
    public class PrintSetDao : CommonBaseDao, IPrintSetDao, IDaoBase
    {
        /// <summary>
        /// 获取打印配置
        /// </summary>
        public Bill_printSet GetPrintSet()
        {
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1");
        }

        /// <summary>
        /// 保存打印配置
        /// </summary>
        public void SavePrintSet(Bill_printSet entity)
        {
            Session.InsertOrUpdateByKey(entity);
        }
    }
}
