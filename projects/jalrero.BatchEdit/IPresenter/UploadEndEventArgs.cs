namespace jalrero.BatchEdit.IPresenter
{
    /// <summary>
    /// 商品编辑上传事件
    /// </summary>
    public delegate void UploadEndEventHandler(UploadEndEventArgs e);

    /// <summary>
    /// Counts reported when an upload ends; success and fail together give the number of items
    /// processed.
    /// </summary>
    public class UploadEndEventArgs 
    {
        /// <summary>
        /// 成功数量
        /// </summary>
        public int SuccessCount { get; set; }

        /// <summary>
        /// 失败数量
        /// </summary>
        public int FailCount { get; set; }
    }
}
