using jalrero.BatchEdit.DbEntity.Enum;

namespace jalrero.BatchEdit.Common
{
    /// <summary>
    /// 上传任务明细的上传类型 -> 执行它的修改服务（按其注册名）
    /// </summary>
    public class UploadTypeInfo
    {
        /// <summary>
        /// 淘宝商品修改 -> Taobao，拍拍商品修改 -> Paipai
        /// </summary>
        public UploadTypeEnum GetUploadTypeEnumByType(int uploadType)
        {
            return uploadType == (int)UploadTypeEnum.PaipaiItemUploader ? UploadTypeEnum.Paipai : UploadTypeEnum.Taobao;
        }
    }
}
