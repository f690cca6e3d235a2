// Renrafen.Tool.ComModule.Download.Service: the 1688 (Ixvonex) detail download's own types that no part holds, written from their callers: one item to download (as DownloadSingleItemTaobaoInfo) and one SKU as it is kept in sp_ixvonexItem.skuarray (JSON).
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Download.ViewEntity;

namespace Renrafen.Tool.ComModule.Download.Service
{
    /// <summary>
    /// 下载的一个阿里巴巴商品（下载设置及其商品编号）
    /// </summary>
    class DownloadSingleItemIxvonexInfo
    {
        public DownloadItemInfoViewEntity DownloadItemInfoViewEntity { get; set; }

        public string OnlineKey { get; set; }
    }

    /// <summary>
    /// 阿里巴巴商品的一个SKU：价格、可售数量、建议零售价、规格属性
    /// </summary>
    public class IxvonexSku
    {
        public string price { get; set; }

        public string amountOnSale { get; set; }

        public string retailPrice { get; set; }

        public Dictionary<string, string> specAttributes { get; set; }
    }
}
