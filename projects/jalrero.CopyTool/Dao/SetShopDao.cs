/*
 * Creates tasks and child tasks and purges task data that is no longer in use. Both insert methods
 * return the new row's Id, or 0 when the insert gives back null. ClearNoUseData removes tasks with
 * dataType 0, then deletes rows left without a parent in two passes: first rows whose taskId
 * matches no Sp_task, then rows whose itemId matches no sp_item. Last, it empties the transfer
 * records.
 */
using jalrero.CopyTool.IDao;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.Dao
{
    /// <summary>
    /// 设置店铺的Dao
    /// </summary>
    public class SetShopDao : CommonBaseDao, ISetShopDao, IDaoBase
    {
        /// <summary>
        /// 保存任务相关信息
        /// </summary>
        /// <param name="sptask">任务对象</param>
        /// <returns>任务id</returns>
        public int InsertTask(Sp_task sptask)
        {
            Sp_task task = Session.Insert(sptask);
            // A result of 0 lets callers tell that no task was saved.
            if (task != null)
            {
                return task.Id;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 插入子任务
        /// </summary>
        /// <param name="spChildTask">子任务</param>
        /// <returns>id主键</returns>
        public int InsertChildTask(Sp_childTask spChildTask)
        {
            Sp_childTask childTask = Session.Insert(spChildTask);
            if (childTask != null)
            {
                return childTask.Id;
            }
            return 0;
        }

        /// <summary>
        /// 清除没有被使用的记录
        /// </summary>
        public void ClearNoUseData()
        {
            // Each read of the property opens a new session, so it is read once and every delete
            // below runs on that one session.
            Session session = Session;
            string sql = "delete from Sp_task where dataType=0";
            session.ExecuteNonQuery(sql);
            string subTaskSql = "select id from Sp_task";
            session.DeleteByWhere<Sp_childTask>("taskId not in (" + subTaskSql + ")");
            session.DeleteByWhere<Sp_uploadTaskDetail>("taskId not in (" + subTaskSql + ")");
            // Sp_item rows are removed in this pass, before the item-level pass below, so the
            // details of items whose task is gone are also caught.
            session.DeleteByWhere<Sp_item>("taskId not in (" + subTaskSql + ")");
            session.DeleteByWhere<Sp_waitDownloadItem>("taskId not in (" + subTaskSql + ")");

            string subItemSql = "select id from sp_item";
            session.DeleteByWhere<Sp_itemContent>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_property>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_sellProperty>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_sysSort>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_customProperty>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_customPropertyValue>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_foodSecurity>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_pictures>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_shopSort>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_jdItem>("itemId not in (" + subItemSql + ")");
            session.DeleteByWhere<Sp_jdSkuPic>("itemId not in (" + subItemSql + ")");
            //迁移日志
            session.DeleteByWhere<Sp_transferRecord>("1=1");
        }
    }
}
