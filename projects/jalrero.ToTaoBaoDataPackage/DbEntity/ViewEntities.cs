// View entities of the tool (jalrero.ToTaoBaoDataPackage.DbEntity) that no part holds, written from their callers:
// the downloaded item's rows handed to DownLoadItemDetailDao, and the generate results read by CreateResultDao.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.DbEntity
{
    /// <summary>
    /// 下载的淘宝商品详情：一件商品的各表数据（DownLoadItemDetailDao.SaveItemDetail的参数）
    /// </summary>
    public class ItemDetailTaobaoViewEntity
    {
        public Sp_item SpItem { get; set; }

        public Sp_foodSecurity SpFodSecurity { get; set; }

        public Sp_itemContent SpItemContent { get; set; }

        public IList<Sp_pictures> SpPicturesList { get; set; }

        public IList<Sp_shopSort> SpShopSortList { get; set; }

        public Sp_sysSort SpSysSort { get; set; }

        public IList<Sp_property> SpPropertyList { get; set; }

        public IList<Sp_sellProperty> SpSellPropertyList { get; set; }
    }

    /// <summary>
    /// 生成结果列表中的一件商品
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
