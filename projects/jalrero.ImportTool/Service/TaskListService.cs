/*
 * Passes task, child-task, property and item operations straight to the injected ITaskListDao,
 * with no checks or state of its own; each method returns the DAO's result unchanged.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using jalrero.ImportTool.IService;
using jalrero.ImportTool.IDao;

namespace jalrero.ImportTool.Service
{
    public class TaskListService : ITaskListService, IServiceBase
    {
        /// <summary>
        /// The only dependency, set once by the constructor.
        /// </summary>
        private ITaskListDao _dao;
        public TaskListService(ITaskListDao dao)
        {
            _dao = dao;
        }
        /// <summary>
        /// taskIds is passed on as one string, in whatever format the DAO accepts.
        /// </summary>
        public IList<Sp_childTask> GetChildTasksList(string taskIds)
        {
            return _dao.GetChildTasksList(taskIds);
        }
        public void DeleteTask(int taskId)
        {
            _dao.DeleteTask(taskId);
        }
        public IList<Sp_task> GetTaskList()
        {
            return _dao.GetTaskList();
        }
        /// <summary>
        /// Exposed as GetTastById but forwards to the DAO's GetTaskById, so callers must use this
        /// spelling.
        /// </summary>
        public Sp_task GetTastById(int taskId)
        {
            return _dao.GetTaskById(taskId);
        }
        /// <summary>
        /// The whole list is handed over in one call; any batching or transaction is up to the DAO.
        /// </summary>
        public void InsertSpPro(IList<Sp_property> proList)
        {
            _dao.InsertSpPro(proList);
        }
        public void DeleteIsSellProperty(int itemId)
        {
            _dao.DeleteIsSellProperty(itemId);
        }
        public IList<Sp_property> GetSpPropertyList(int itemId)
        {
            return _dao.GetSpPropertyList(itemId);
        }
        public IList<Sp_item> getItemidsByTaskId(int taskId)
        {
            return _dao.getItemidsByTaskId(taskId);
        }
    }
}
