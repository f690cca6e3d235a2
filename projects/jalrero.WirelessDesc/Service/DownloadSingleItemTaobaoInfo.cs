/*
 * Plain holder that pairs a Top API seller item-get request with a key string and a shop record.
 */
namespace jalrero.WirelessDesc.Service
{
    class DownloadSingleItemTaobaoInfo
    {
        public Top.Api.Request.ItemSellerGetRequest ItemGetRequest { get; set; }
        public string OnlineKey { get; set; }
        public Renrafen.ToolBox.DbEntity.Sys_shop shop { get; set; }
    }
}
