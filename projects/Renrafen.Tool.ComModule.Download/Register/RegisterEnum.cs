using Renrafen.ToolBox.Reflect;

namespace Renrafen.Tool.ComModule.Download.Register
{
    /// <summary>
    /// 访问类型
    /// </summary>
    public enum DownloadItemListEnum
    {
        /// <summary>
        /// 淘宝下货品
        /// </summary>
        DownloadItemList_Taobao,
        /// <summary>
        /// 拍拍下货品
        /// </summary>
        DownloadItemList_Paipai
    }

    /// <summary>
    /// Selects which marketplace's detail download runs; positions start at zero, so reordering
    /// changes any stored numeric value.
    /// </summary>
    public enum DownloadDetailEnum
    {
        /// <summary>
        /// 淘宝详情下载
        /// </summary>
        DownloadDetail_Taobao,
        /// <summary>
        /// 拍拍详情下载
        /// </summary>
        DownloadDetail_Paipai,
        /// <summary>
        /// 阿里巴巴详情下载
        /// </summary>
        DownloadDetail_Ixvonex,
        /// <summary>
        /// The last three members carry no description in the source.
        /// </summary>
        DownloadDetail_IxvonexAll,
        DownloadDetail_Amazon,
        DownloadDetail_Jingdong
    }
}
