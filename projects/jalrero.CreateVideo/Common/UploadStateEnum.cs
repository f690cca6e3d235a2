// jalrero.CreateVideo.Common.Enum.UploadStateEnum: the state of a new task (sp_task.uploadstate before its first step), written from its caller (SPTaskDao.AddTask).
namespace jalrero.CreateVideo.Common.Enum
{
    /// <summary>
    /// 任务状态
    /// </summary>
    public enum UploadStateEnum
    {
        /// <summary>
        /// 等待执行（新建的任务，尚未进入任何步骤）
        /// </summary>
        waitForExecute = 0
    }
}
