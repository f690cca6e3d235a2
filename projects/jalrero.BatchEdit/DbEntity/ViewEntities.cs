using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.BatchEdit.DbEntity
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
    }
}

namespace jalrero.BatchEdit.DbEntity.ViewEntity
{
    /// <summary>
    /// 一个拍拍商品下载后的详情（写入工具数据库的各表；库存行由拍拍的库存列表生成）
    /// </summary>
    public class ItemDetailPaipaiViewEntity
    {
        public Sp_item SpItem { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }

        public IList<Sp_pictures> SpPicturesList { get; set; }

        public Sp_itemContent SpItemContent { get; set; }

        public IList<Sp_shopSort> SpShopSortList { get; set; }

        public Sp_sysSort SpSysSort { get; set; }

        public List<Open.Paipai.Response.Stock> StockList { get; set; }
    }
}
