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

        /// <summary>图片搬家任务标识（查询结果时带上）</summary>
        public int PicUploadId { get; set; }

        /// <summary>调用成功：没有错误码</summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsOk
        {
            get { return string.IsNullOrEmpty(this.ErrorCode); }
        }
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

        /// <summary>下载超时的图片数</summary>
        public int TimeOut { get; set; }

        /// <summary>没有找到的图片数</summary>
        public int Notfind { get; set; }

        /// <summary>是否发生了严重错误</summary>
        public bool UrgentErrOccor { get; set; }

        /// <summary>严重错误的信息</summary>
        public string UrgentErrInfo { get; set; }

        /// <summary>图片替换后的新描述</summary>
        public string NewDes { get; set; }

        /// <summary>调用成功：没有错误码</summary>
        [Newtonsoft.Json.JsonIgnore]
        public bool IsOk
        {
            get { return string.IsNullOrEmpty(this.ErrorCode); }
        }
    }
}
