/*
 * Task list operations that mostly delegate straight to the task-list DAO. Only GetChildTasksList
 * reshapes data, indexing child tasks by their parent task ID so callers can look up a task's
 * source and target shops.
 */
using System.Collections.Generic;
using jalrero.CopyTool.IDao;
using jalrero.CopyTool.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Entities = Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CopyTool.Service
{
    public class TaskListService : ITaskListService, IServiceBase
    {
        private ITaskListDao _dao;

        public TaskListService(ITaskListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 得到子任务的任务列表
        /// </summary>
        public Dictionary<int, Entities.Sp_childTask> GetChildTasksList()
        {
            IList<Entities.Sp_childTask> list = _dao.GetChildTasksList();
            Dictionary<int, Entities.Sp_childTask> dict = new Dictionary<int, Entities.Sp_childTask>();
            // The indexer overwrites, so if several child tasks share a Taskid the last one in the
            // DAO's list wins; example: children for tasks 5, 5, 7 give two entries, with 5 mapped
            // to the second child.
            foreach (Entities.Sp_childTask task in list)
            {
                dict[task.Taskid] = task;
            }
            return dict;
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        public void DeleteTask(int taskId)
        {
            _dao.DeleteTask(taskId);
        }

        /// <summary>
        /// 得到任务
        /// </summary>
        public Entities.Sp_task GetTaskById(int taskId)
        {
            return _dao.GetTaskById(taskId);
        }

        /// <summary>
        /// 得到任务的宝贝数量
        /// </summary>
        public int GetSpItemCount(int taskId)
        {
            return _dao.GetSpItemCount(taskId);
        }

        /// <summary>
        /// 得到任务列表
        /// </summary>
        public IList<Entities.Sp_task> GetTaskList()
        {
            return _dao.GetTaskList();
        }
    }
}
