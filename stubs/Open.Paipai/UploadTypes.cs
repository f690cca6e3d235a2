// Stand-in for the Paipai open-platform client SDK (Open.Paipai): the parameter types that the upload module (Renrafen.Tool.ComModule.Upload) sends and no other file holds; written from its callers.
namespace Open.Paipai.Request
{
    /// <summary>库存（一个销售属性组合）参数</summary>
    public class StockInfoDTO
    {
        /// <summary>库存属性</summary>
        public string Attr { get; set; }

        /// <summary>库存备注</summary>
        public string Desc { get; set; }

        /// <summary>本地商品ID</summary>
        public long ItemId { get; set; }

        /// <summary>数量</summary>
        public int Num { get; set; }

        /// <summary>价格（分）</summary>
        public long Price { get; set; }

        /// <summary>销售属性</summary>
        public string SaleAttr { get; set; }

        /// <summary>库存编码</summary>
        public string StockId { get; set; }

        /// <summary>卖家QQ号</summary>
        public long SellerUin { get; set; }

        /// <summary>状态</summary>
        public int Status { get; set; }
    }

}

namespace Open.Paipai.Request.DTO
{
    /// <summary>库存图片上传参数</summary>
    public class UploadItemStockImageDTO
    {
        /// <summary>商品编码</summary>
        public string ItemCode { get; set; }

        /// <summary>图片内容</summary>
        public byte[] Pic { get; set; }

        /// <summary>库存属性</summary>
        public string StockStr { get; set; }
    }
}
