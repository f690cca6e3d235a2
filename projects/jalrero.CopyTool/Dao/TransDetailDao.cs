/*
 * Serves the transfer detail step. It loads a task's child task and the Sp_item rows stored under
 * that task, and saves Historydata rows in one batch. The history written here is what
 * ChooseItemDao reads and clears for a source and target shop pair.
 */
using jalrero.CopyTool.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace jalrero.CopyTool.Dao
{
    public class TransDetailDao : CommonBaseDao, ITransDetailDao, IDaoBase
    {
        /// <summary>
        /// 插入历史记录
        /// </summary>
        /// <param name="historyDataList">要插入历史记录</param>
        public void InsertHistoryData(IList<Historydata> historyDataList)
        {
            Session.InsertList<Historydata>(historyDataList);
        }

        /// <summary>
        /// 获取子任务根据任务的id
        /// </summary>
        /// <param name="taskId">任务id</param>
        /// <returns>子任务对象</returns>
        public Sp_childTask GetChildTask(int taskId)
        {
            // Uses the same lookup as ChooseItemDao.GetChildTask and TransSortDao.GetSpChildTask,
            // so all three return the same child task for an id.
            return Session.GetFristEntityByWhere<Sp_childTask>("taskId={0}", taskId);
        }

        /// <summary>
        /// 获取商品集合
        /// </summary>
        /// <param name="taskId">任务id</param>
        /// <returns>商品集合</returns>
        public IList<Sp_item> GetSpItemListByTaskId(int taskId)
        {
            return Session.GetEntityListByWhere<Sp_item>("taskId={0}", taskId);
        }
    }
}
