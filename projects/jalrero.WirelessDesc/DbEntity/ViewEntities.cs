// jalrero.WirelessDesc.DbEntity: the view entities of the detail download (progress, result, one item's detail) and of the mobile-description results (after the Data Package tool's copy), written from their callers (DownLoadItemService, DownLoadItemDetailDao, DownLoadItemDetailPresemter).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.WirelessDesc.DbEntity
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

    /// <summary>
    /// 生成结果列表中的一行商品
    /// </summary>
    public class ItemWirelessDescViewEntity
    {
        public string OnlineKey { get; set; }

        public string ItemName { get; set; }

        public string itemCode { get; set; }

        public string sortName { get; set; }

        public int GenerateState { get; set; }

        public string GenerateStateName { get; set; }

        public string ItemUrl { get; set; }
    }

    /// <summary>
    /// 一个任务的生成结果：各状态的商品数
    /// </summary>
    public class GenerateResultViewEntity
    {
        public int SuccessCount { get; set; }

        public int FailCount { get; set; }

        public int HasWireelessCount { get; set; }

        public int WaitCount { get; set; }
    }
}
