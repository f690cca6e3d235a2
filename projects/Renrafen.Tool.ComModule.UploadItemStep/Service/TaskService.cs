/*
 * Service front for task records in the upload-item steps. It registers one ITaskDao in the
 * constructor. It forwards three calls unchanged: reading a task by id, updating a task, and
 * getting a task's failed-detail count.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;
using Renrafen.Tool.ComModule.UploadItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadItemStep.Service
{
    public class TaskService : CommonBaseService, ITaskService
    {
        private ITaskDao _taskDao = null;


        public TaskService(ITaskDao TaskDao)
        {
            _taskDao = TaskDao;
            RegisterDao(_taskDao); //强制性登记DAO,以便他们之间的Session统一.
        }

        /// <summary>
        /// 通过taskId获取Sp_task的实体
        /// </summary>
        /// <param name="taskId">任务Id</param>
        /// <returns>Sp_task实体</returns>
        public Sp_task GetSpTask(int taskId)
        {
            return _taskDao.GetSpTask(taskId);
        }

        /// <summary>
        /// Passes the whole entity to the DAO, which decides which columns are written.
        /// </summary>
        public void UpdateSpTask(Sp_task spTask)
        {
            _taskDao.UpdateSpTask(spTask);
        }

        #region 获取失败的详情数

        /// <summary>
        /// 获取失败的详情数
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public int GetFailTaskDetail(int taskId)
        {
            return _taskDao.GetFailTaskDetail(taskId);
        }

        #endregion
    }
}
