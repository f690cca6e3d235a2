// Renrafen.Tool.ComModule.UploadItemStep.Dao.TaskDao: the upload task of the wizard's steps (ITaskDao, registered by DaoRegister), which no part holds; written from TaskService and its callers.
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IDao;

namespace Renrafen.Tool.ComModule.UploadItemStep.Dao
{
    /// <summary>
    /// 上传任务Dao
    /// </summary>
    public class TaskDao : CommonBaseDao, ITaskDao
    {
        public Sp_task GetSpTask(int taskId)
        {
            return Session.GetEntityByKey<Sp_task>(taskId);
        }

        public void UpdateSpTask(Sp_task spTask)
        {
            Session.UpdateByKey<Sp_task>(spTask);
        }

        /// <summary>
        /// 获取任务中上传失败的详情数
        /// </summary>
        public int GetFailTaskDetail(int taskId)
        {
            return Session.GetCount<Sp_uploadTaskDetail>("taskId={0} and uploadState={1}", taskId, (int)Sp_uploadTaskDetail.UploadStateEnum.UploadFail);
        }
    }
}
