/*
 * Gives callers read and write access to upload tasks by passing each call straight to the
 * injected task data-access object. The constructor also registers that object with the base
 * service.
 */
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Service
{
    public class TaskService : CommonBaseService, ITaskService
    {
        private ITaskDao _taskDao = null;
        public TaskService(ITaskDao TaskDao)
        {
            this._taskDao = TaskDao;
            RegisterDao(this._taskDao);
        }

        #region ITaskService 成员

        public Sp_task GetSpTask(int taskId)
        {
            return _taskDao.GetSpTask(taskId);
        }

        public void UpdateSpTask(Sp_task spTask)
        {
            _taskDao.UpdateSpTask(spTask);
        }

        /// <summary>
        /// Returns, unchanged, the integer the data-access object yields for this task id.
        /// </summary>
        public int GetFailTaskDetail(int taskId)
        {
            return this._taskDao.GetFailTaskDetail(taskId);
        }
        #endregion
    }
}
