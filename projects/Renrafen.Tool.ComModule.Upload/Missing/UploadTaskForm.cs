// Renrafen.Tool.ComModule.Upload.UploadTaskForm: the task types of an upload task list that the delist service tells apart, written from its caller (DelistingPaipaiService).
namespace Renrafen.Tool.ComModule.Upload
{
    /// <summary>
    /// 上传任务
    /// </summary>
    public static class UploadTaskForm
    {
        /// <summary>
        /// 任务类型（上传类型的编号，见 UploadTypeInfo）
        /// </summary>
        public enum UploadTypeEnum
        {
            /// <summary>批量下架：拍拍下架任务，商品编号取自任务行</summary>
            批量下架 = (int)Renrafen.Tool.ComModule.DbEntity.UploadTypeEnum.DELISTING_PAIPAI
        }
    }
}
