/*
 * Bundles a Top API seller item request with a key string and a Sys_shop record, so the three
 * travel together as one object.
 */
using Renrafen.ToolBox.DbEntity;
using Top.Api.Request;

namespace jalrero.CreateVideo.Service
{
    class DownloadSingleItemTaobaoInfo
    {
        public ItemSellerGetRequest ItemGetRequest
        {
            get;
            set;
        }

        public string OnlineKey
        {
            get;
            set;
        }
        public Sys_shop shop
        {
            get;
            set;
        }
    }
}
