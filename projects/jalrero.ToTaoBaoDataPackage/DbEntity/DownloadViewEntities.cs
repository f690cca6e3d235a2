// View entities of the tool's detail download (progress, result), written from their callers (DownLoadItemService, DownLoadItemDetailPresemter) after the video tool's copies.
namespace jalrero.ToTaoBaoDataPackage.DbEntity
{
    /// <summary>
    /// 进度条显示内容
    /// </summary>
    public class ProgressBarViewEntity
    {
        public string TaskInfo { get; set; }

        public int MaxValue { get; set; }

        public int CurValue { get; set; }

        public string ProgressInfo { get; set; }
    }

    /// <summary>
    /// 商品详情下载结果
    /// </summary>
    public class DownloadEndViewEntity
    {
        public int TotalCount { get; set; }

        public int SuccessCount { get; set; }

        public int FailCount { get; set; }
    }
}
