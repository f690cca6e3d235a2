// Stand-in for the Taobao open-platform client SDK (Top.Api): the item member that the mobile-description tool's detail download (jalrero.WirelessDesc) reads from taobao.item.seller.get, written from its caller.
namespace Top.Api.Domain
{
    public partial class Item
    {
        /// <summary>无线端宝贝描述</summary>
        public string WirelessDesc { get; set; }
    }
}
