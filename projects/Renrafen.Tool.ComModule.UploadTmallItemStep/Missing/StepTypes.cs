// Renrafen.Tool.ComModule.UploadTmallItemStep: the task state and the upload type that its files name and no part holds, written from their
// callers (FirstSetDefaultValuePrensenter.OnNext, FourthNextSetItemInfoDao.GetViewEntityList) in the values that the steps beside them use.
namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter
{
    /// <summary>
    /// 任务的上传状态（Sp_task.Uploadstate）
    /// </summary>
    public enum UploadState
    {
        /// <summary>
        /// 默认值已设置，正在刷新商品（属性）并检查重复：重开的任务从重复检查继续（任务列表的状态6）
        /// </summary>
        ItemAttributeSearching = Common.UploadStateEnum.SetDefaultValue
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity
{
    /// <summary>
    /// 上传明细的上传类型（Sp_uploadTaskDetail.Uploadtype，FourthPicMoveCheckDao 所写）
    /// </summary>
    public enum ItemUploadTypeEnum
    {
        /// <summary>
        /// 天猫网店的覆盖上传（淘宝覆盖上传，天猫下架重传）：覆盖宝贝时可设置是否覆盖图片与价格
        /// </summary>
        修改宝贝图片 = 18
    }
}

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter
{
    /// <summary>
    /// 天猫产品（转换、检查、上传）阶段的任务状态，数值同 Common.UploadStateEnum 的前六个（任务列表按其继续）
    /// </summary>
    public static class TaskStatus
    {
        public enum TaskUploadState
        {
            Init = Common.UploadStateEnum.None,
            Converting = Common.UploadStateEnum.TransItemToTmallProduct,
            Converted = Common.UploadStateEnum.ShowTmallProductResult,
            Uploading = Common.UploadStateEnum.UploadTmallProduct,
            UploadFail = Common.UploadStateEnum.UploadTmallProductResultF,
            Uploaded = Common.UploadStateEnum.UploadTmallProductResultS,
            UploadPartialSuccess = Common.UploadStateEnum.UploadTmallProductResultS
        }
    }
}
