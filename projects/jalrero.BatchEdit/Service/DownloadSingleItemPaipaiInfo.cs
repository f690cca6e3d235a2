/*
 * Groups a Paipai item request, a key string and a shop record as plain settable properties, with
 * no logic.
 */
using Open.Paipai.Request;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.BatchEdit.Service
{
    class DownloadSingleItemPaipaiInfo
    {
        public GetItemRequest GetItemRequest
        { set; get; }
        public string OnlineKey
        { set; get; }
        public Sys_shop shop
        { set; get; }
    }
}
