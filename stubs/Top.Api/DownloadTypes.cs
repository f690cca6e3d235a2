// Stand-in for the Taobao open-platform client SDK (Top.Api): the item members that the item modules' detail download (Renrafen.Tool.ComModule.Download) reads from taobao.item.seller.get, written from its callers.
namespace Top.Api.Domain
{
    public partial class Item
    {
        /// <summary>商品描述（HTML）</summary>
        public string Desc { get; set; }
        /// <summary>商品属性，如 "20000:3275069;1627207:28320"</summary>
        public string Props { get; set; }
    }
}
