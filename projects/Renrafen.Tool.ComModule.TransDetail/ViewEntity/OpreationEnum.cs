namespace Renrafen.Tool.ComModule.TransDetail.ViewEntity
{
    /// <summary>
    /// Operations that can be applied to the pictures in an item description; the numbers are fixed
    /// values.
    /// </summary>
    public enum OpreationEnum
    {  /// <summary>
        /// 下载描述里的所有www.paipai.com图片
        /// </summary>
        DownloadDescPic = 0,
        /// <summary>
        /// 给描述里的所有www.paipai.com图片加上水印
        /// </summary>
        AddWaterMark = 1,
        /// <summary>
        /// 去掉描述里的所有www.paipai.com图片的水印
        /// </summary>
        RemoveWaterMark = 2,
        /// <summary>
        /// 图片防盗链
        /// </summary>
        PicAntiTheft=3,
        /// <summary>
        /// 新浪博客图片防盗链
        /// </summary>
        SinaBlogEscape=4
    }
}
