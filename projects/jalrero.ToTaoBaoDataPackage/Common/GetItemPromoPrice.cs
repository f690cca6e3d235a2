// Renrafen.Tool.ComModule.Commom.GetItemPromoPrice: the promotion prices of a Taobao item's SKUs, in the namespace that this tool's DownLoadItemService names; written after the video tool's copy and kept in this tool's assembly (in the shared Commom library it would clash with the other tools' own copies).
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Commom
{
    /// <summary>
    /// 淘宝商品的促销价信息（下载商品详情时取各SKU的促销价）
    /// </summary>
    public class GetItemPromoPrice
    {
        /// <summary>
        /// 一个商品的促销价：销售属性串 -> 该SKU的价格
        /// </summary>
        public class TaobaoPromoPriceEntity
        {
            public Dictionary<string, AvailSKU> availSKUs { get; set; }
        }

        /// <summary>
        /// 一个SKU的原价与促销价
        /// </summary>
        public class AvailSKU
        {
            public string price { get; set; }

            public string promoPrice { get; set; }
        }
    }
}
