/*
 * Holder that groups, for one item download, a view entity, a Taobao ItemSellerGetRequest and an
 * online key string. Each is a plain read-write property with no checks, and all three start as
 * null.
 */
using Top.Api.Domain;
using Renrafen.Tool.ComModule.Download.ViewEntity;

namespace Renrafen.Tool.ComModule.Download.Service
{
    class DownloadSingleItemTaobaoInfo
    {
        private DownloadItemInfoViewEntity _downloadItemInfoViewEntity = null;

        /// <summary>
        /// The request is stored as given; this class neither builds nor sends it.
        /// </summary>
        private Top.Api.Request.ItemSellerGetRequest _itemGetRequest = null;

        /// <summary>
        /// Kept as an opaque string; nothing here reads or validates it.
        /// </summary>
        private string _onlineKey = null;

        public DownloadItemInfoViewEntity DownloadItemInfoViewEntity
        {
            get
            {
                return _downloadItemInfoViewEntity;
            }
            set
            {
                _downloadItemInfoViewEntity = value;
            }
        }

        public Top.Api.Request.ItemSellerGetRequest ItemGetRequest
        {
            get
            {
                return _itemGetRequest;
            }
            set
            {
                _itemGetRequest = value;
            }
        }

        public string OnlineKey
        {
            get
            {
                return _onlineKey;
            }
            set
            {
                _onlineKey = value;
            }
        }
    }
}
