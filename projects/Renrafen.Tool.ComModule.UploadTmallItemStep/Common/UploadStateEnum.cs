namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Common
{
   /// <summary>
   /// Stored as int in Sp_task.Uploadstate, so the numbers must not change: saved tasks resume by
   /// value. The numbers in the summaries do not match the values.
   /// </summary>
   public enum UploadStateEnum
    {
        /// <summary>
        /// Also the state that GoBeforeStep writes, which sends a reopened task back to default
        /// values.
        /// </summary>
        None=0,
        /// <summary>
        /// 2完成产品转换
        /// </summary>
        TransItemToTmallProduct=1,
        /// <summary>
        /// 3显示产品转换结果
        /// </summary>
        ShowTmallProductResult=2,
        /// <summary>
        /// 5产品完整检查
        /// </summary>
        UploadTmallProduct = 3,

        /// <summary>
        /// 产品完整检查结果F
        /// </summary>
        UploadTmallProductResultF = 4,
        /// <summary>
        /// 产品完整检查结果S
        /// </summary>
        UploadTmallProductResultS = 5,
        /// <summary>
        /// 6设置默认信息
        /// </summary>
        SetDefaultValue = 6,
        /// <summary>
        /// 7产品重复检查
        /// </summary>
        ItemRepeatedCheck = 7,
        /// <summary>
        /// 8产品重复检查结果
        /// </summary>
        ItemRepeatedCheckedResult = 8,
        /// <summary>
        /// 9产品详情检查
        /// </summary>
        ItemDetailCheck = 9,
        /// <summary>
        ///  10产品详情检查结果
        /// </summary>
        ItemDetailCheckedResult = 10,
        /// <summary>
        /// 11产品图片移动检查
        /// </summary>
        PicMoveCheck = 11,
        /// <summary>
        /// 12产品图片移动检查结果
        /// </summary>
        PicMoveCheckResutl = 12,
        /// <summary>
        /// 13设置上传产品信息，加细
        /// </summary>
        ItemSetPicAndPrice = 13,
        /// <summary>
        /// 14等待上传下半部分产品
        /// </summary>
        PartItemUploadWaited = 14,
        /// <summary>
        /// 15部分产品上传失败
        /// </summary>
        PartItemUploadFail = 15,
        /// <summary>
        /// 16全部产品上传成功
        /// </summary>
        AllItemUploadSuc = 16
    }
}
