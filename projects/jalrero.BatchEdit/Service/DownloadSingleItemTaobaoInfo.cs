/*
 * Holds a Top API seller item request together with an online key and the shop it belongs to.
 */
using Top.Api.Request;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BatchEdit.Service
{
    internal class DownloadSingleItemTaobaoInfo
    {
        public ItemSellerGetRequest ItemGetRequest { get; set; }
        public string OnlineKey { get; set; }
        public Sys_shop shop { get; set; }
    }
}
