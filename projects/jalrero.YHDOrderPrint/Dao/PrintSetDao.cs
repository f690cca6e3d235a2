using Renrafen.ToolBox.Common;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using Renrafen.DataUtil;
// ReSharper disable once CheckNamespace
namespace jalrero.YHDOrderPrint.Dao
{
    /// <summary>
    /// 物流模板中的快递单设置访问对象
    /// </summary>
    public class PrintSetDao : CommonBaseDao, YHDOrderPrint.IDao.IPrintSetDao
    {
        /// <summary>
        /// 获取所有物流单信息
        /// </summary>
        /// <returns>所有物流单信息</returns>
        public Bill_printSet GetPrintSet()
        {
            // "1=1" matches every row, so this returns the first settings row; the table is
            // treated as holding one row.
            return Session.GetFristEntityByWhere<Bill_printSet>("1=1", null);
        }
        /// <summary>
        /// 保存物流单信息
        /// </summary>
        /// <param name="entity"></param>
        public void SavePrintSet(Bill_printSet entity)
        {
            // Inserts or updates depending on the key, so the same call serves a first save and
            // later edits.
            Session.InsertOrUpdateByKey(entity);
        }
    }
}
