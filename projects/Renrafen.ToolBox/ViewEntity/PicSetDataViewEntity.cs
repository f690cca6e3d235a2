namespace Renrafen.ToolBox.ViewEntity
{
    /// <summary>
    /// 图片设置视图实体
    /// </summary>
    class PicSetDataViewEntity : Renrafen.ToolBox.Common.ViewEntityBase
    {
        /// <summary>
        /// 保持图片的高质量
        /// </summary>
        public bool KeepHighQuality { get; set; }
        /// <summary>
        /// 保存在同一目录下
        /// </summary>
        public bool SaveInOneDirectory { get; set; }
        /// <summary>
        /// 抓取速度设置,快速下载
        /// </summary>
        public bool DownloadSeepUp { get; set; }

    }
}
