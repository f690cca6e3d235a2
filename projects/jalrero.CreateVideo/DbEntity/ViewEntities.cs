// jalrero.CreateVideo.DbEntity: the view entities of the detail download (progress, result, one item's detail), written from their callers (DownLoadItemService, DownLoadItemDetailDao, DownLoadItemDetailPresemter).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.CreateVideo.DbEntity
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

    /// <summary>
    /// 一个淘宝商品下载后的详情（写入工具数据库的各表）
    /// </summary>
    public class ItemDetailTaobaoViewEntity
    {
        public Sp_item SpItem { get; set; }

        public Sp_foodSecurity SpFodSecurity { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }

        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }

        public IList<Sp_pictures> SpPicturesList { get; set; }

        public Sp_itemContent SpItemContent { get; set; }

        public IList<Sp_shopSort> SpShopSortList { get; set; }

        public Sp_sysSort SpSysSort { get; set; }

        public Sp_wirelessDesc SpWireLessDesc { get; set; }
    }
}
