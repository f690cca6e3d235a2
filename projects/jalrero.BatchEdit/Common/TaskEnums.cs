using jalrero.BatchEdit.DbEntity.Enum;

namespace jalrero.BatchEdit.Common
{
    /// <summary>
    /// 新建任务的状态（sp_task.uploadstate）：已保存，尚未刷新网店商品
    /// </summary>
    public enum SpUploadTaskState
    {
        Ready = UploadStateEnum.Saved
    }

    /// <summary>
    /// 任务数据类别（sp_task.datatype）：修改前的原商品（Old）与修改用的商品（New），每次新建各一个
    /// </summary>
    public enum TaskDataType
    {
        Old = 0,
        New = 1
    }
}
