/*
 * Reads and removes tasks kept with dataType 1, the value SetShopDao.ClearNoUseData leaves alone.
 * The task list comes newest-modified first, and a subquery limits child tasks to those of such
 * tasks.
 */
using jalrero.CopyTool.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.CopyTool.Dao
{
    public class TaskListDao : CommonBaseDao, ITaskListDao, IDaoBase
    {
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <returns></returns>
        public IList<Sp_task> GetTaskList()
        {
            int dataType = 1;
            // The ORDER BY is appended to the where text, so the list is sorted by modifyTime
            // descending.
            return Session.GetEntityListByWhere<Sp_task>("dataType={0} order by modifyTime desc", dataType);
        }

        /// <summary>
        /// 获取所有的子任务
        /// </summary>
        /// <returns>子任务集合</returns>
        public IList<Sp_childTask> GetChildTasksList()
        {
            string strSql = "select id from sp_task where dataType=1 ";
            return Session.GetEntityListByWhere<Sp_childTask>("taskId in (" + strSql + ")");
        }

        /// <summary>
        /// 删除一个任务
        /// </summary>
        /// <param name="taskId">任务id</param>
        public void DeleteTask(int taskId)
        {
            // Only the Sp_task row is removed here. Its child tasks, items and other taskId-keyed
            // rows stay until ClearNoUseData deletes rows whose task no longer exists.
            Session.DeleteByKey<Sp_task>(taskId);
        }

        /// <summary>
        /// 根据任务id获取一个实体
        /// </summary>
        /// <param name="taskId">任务id</param>
        /// <returns>任务对象</returns>
        public Sp_task GetTaskById(int taskId)
        {
            return Session.GetEntityByKey<Sp_task>(taskId);
        }

        /// <summary>
        /// 获取商品的数量
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public int GetSpItemCount(int taskId)
        {
            return Session.GetCount<Sp_item>("taskid={0}",taskId);
        }
    }
}
