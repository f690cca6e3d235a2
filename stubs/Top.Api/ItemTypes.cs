// Stand-in for the Taobao open-platform client SDK (Top.Api): the item members that the item-list download (Renrafen.Tool.ComModule.RefreshItemList) reads; written from its callers.
namespace Top.Api.Domain
{
    public partial class Item
    {
        /// <summary>商品状态：onsale 出售中，instock 库中</summary>
        public string ApproveStatus { get; set; }

        /// <summary>商品数量</summary>
        public long Num { get; set; }

        /// <summary>是否违规</summary>
        public bool Violation { get; set; }

        /// <summary>是否定时上架</summary>
        public bool IsTiming { get; set; }

        /// <summary>上架时间（yyyy-MM-dd HH:mm:ss）</summary>
        public string ListTime { get; set; }

        /// <summary>下架时间（yyyy-MM-dd HH:mm:ss）</summary>
        public string DelistTime { get; set; }

        /// <summary>店铺自定义分类ID，逗号分隔</summary>
        public string SellerCids { get; set; }

        /// <summary>主图地址</summary>
        public string PicUrl { get; set; }

        /// <summary>是否参与会员折扣</summary>
        public bool HasDiscount { get; set; }

        /// <summary>价格（元）</summary>
        public string Price { get; set; }

        /// <summary>有效期（天）</summary>
        public long ValidThru { get; set; }

        /// <summary>叶子类目ID</summary>
        public long Cid { get; set; }
    }
}
