// Renrafen.Tool.ComModule.DbEntity.Sp_uploadTaskDetail (BatchEdit half): the state text that the batch-edit tool's result list shows (jalrero.BatchEdit's UploadResultView), named as its upload service names the states.
namespace Renrafen.Tool.ComModule.DbEntity
{
    public partial class Sp_uploadTaskDetail
    {
        /// <summary>
        /// 上传状态的显示文字
        /// </summary>
        public string UploadstateDisplay
        {
            get
            {
                switch (Uploadstate)
                {
                    case (int)UploadStateEnum.WaitUpload: return "等待上传";
                    case (int)UploadStateEnum.UploadSuccess: return "上传成功";
                    case (int)UploadStateEnum.UploadFail: return "上传失败";
                    default: return string.Empty;
                }
            }
        }
    }
}
