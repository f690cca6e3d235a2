namespace Renrafen.ApiClient.TopPicMove
{
    /// <summary>
    /// 保存图片搬家任务的返回结果（IRenrafenData.SavePicUploadInfo / SaveAliPicUploadInfo）
    /// </summary>
    public class SavePicUploadInfoResponse
    {
        /// <summary>错误码，成功时为空</summary>
        public string ErrorCode { get; set; }

        /// <summary>错误信息</summary>
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// 查询图片搬家任务的返回结果（IRenrafenData.GetPicUploadInfo / GetAliPicUploadInfo）
    /// </summary>
    public class GetPicUploadInfoResponse
    {
        /// <summary>错误码，成功时为空</summary>
        public string ErrorCode { get; set; }

        /// <summary>错误信息</summary>
        public string ErrorMessage { get; set; }
    }
}
