// Renrafen.Tool.ComModule.Download.ViewEntity: what a detail download is given (shop, items), its progress and its result, written from the detail download services and their Daos.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Download.ViewEntity
{
    /// <summary>
    /// 下载商品详情的参数
    /// </summary>
    public class DownloadItemInfoViewEntity
    {
        /// <summary>
        /// 商品所在网店
        /// </summary>
        public Sys_shop SourceShop { get; set; }

        /// <summary>
        /// 要下载的商品（网店商品编号）
        /// </summary>
        public IList<string> OnlineKeyList { get; set; }

        /// <summary>
        /// 按待下载商品表下载并记录每件商品的下载结果
        /// </summary>
        public bool RecordDownload { get; set; }

        public bool DownloadAllDetail { get; set; }

        public bool OnlyDownloadMajorImg { get; set; }

        /// <summary>
        /// 下载任务（下载的商品记在该任务下）
        /// </summary>
        public int taskId { get; set; }
    }

    /// <summary>
    /// 下载结果
    /// </summary>
    public class DownloadEndViewEntity
    {
        public int TotalCount { get; set; }

        public int SuccessCount { get; set; }

        public int FailCount { get; set; }
    }

    /// <summary>
    /// 下载进度
    /// </summary>
    public class ProgressBarViewEntity : ViewEntityBase
    {
        public string TaskInfo { get; set; }

        public int MaxValue { get; set; }

        public int CurValue { get; set; }

        public string ProgressInfo { get; set; }
    }

    /// <summary>
    /// 淘宝商品详情（保存淘宝商品详情的Dao的参数）：一件商品的各表数据
    /// </summary>
    public class ItemDetailTaobaoViewEntity
    {
        public Sp_item SpItem { get; set; }

        public Sp_itemContent SpItemContent { get; set; }

        public IList<Sp_pictures> SpPicturesList { get; set; }

        public IList<Sp_shopSort> SpShopSortList { get; set; }

        public Sp_sysSort SpSysSort { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }

        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
    }

    /// <summary>
    /// 拍拍商品详情（保存拍拍商品详情的Dao的参数）：一件商品的各表数据
    /// </summary>
    public class ItemDetailPaipaiViewEntity : ItemDetailTaobaoViewEntity
    {
    }
}
