// Renrafen.Tool.ComModule.DbEntity.UploadMessage: the result of one upload call (written from its callers in the upload module).
namespace Renrafen.Tool.ComModule.DbEntity
{
    /// <summary>
    /// 上传结果
    /// </summary>
    public class UploadMessage
    {
        public UploadMessage()
        {
        }

        public UploadMessage(bool isOk, string errorMessage)
        {
            IsOk = isOk;
            ErrorMessage = errorMessage;
        }

        /// <summary>是否成功</summary>
        public bool IsOk { get; set; }

        /// <summary>失败原因</summary>
        public string ErrorMessage { get; set; }

        /// <summary>平台上的商品编号</summary>
        public string OnlineKey { get; set; }
    }
}
