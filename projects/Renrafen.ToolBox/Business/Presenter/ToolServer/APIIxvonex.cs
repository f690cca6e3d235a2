/*
 * Exposes the 1688 item and order APIs through one object. Item and order calls go to two injected
 * handlers, which callers can read or replace through the Item and Order properties. Company
 * lookups instead build a new client on each call, using that shop's app credentials.
 */
using Open.Taobao.Util;
using Renrafen.ToolBox.Service.Cache;
using Ixvonex.Api.Domain;
using Ixvonex.Api;
using Ixvonex.Api.Request;
using Ixvonex.Api.Response;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer
{
    /// <summary>
    /// 1688接口实现类
    /// </summary>
    class APIIxvonex : Tool.IAPIIxvonex
    {
        /// <summary>
        /// 1688商品信息
        /// </summary>
        Tool.IAPIIxvonexItem _apiIxvonexItem=null;
        /// <summary>
        /// 1688订单信息
        /// </summary>
        Tool.IAPIIxvonexOrder _apiIxvonexOrder=null;
        /// <summary>
        /// Both handlers are stored as given, and later calls use whatever the properties hold at
        /// that moment.
        /// </summary>
        public APIIxvonex(Tool.IAPIIxvonexItem apiIxvonexItem, Tool.IAPIIxvonexOrder apiIxvonexOrder)
        {
            _apiIxvonexItem = apiIxvonexItem;
            _apiIxvonexOrder = apiIxvonexOrder;
        }
        /// <summary>
        /// 1688商品信息
        /// </summary>
        public Tool.IAPIIxvonexItem Item
        {
            get
            {
                return _apiIxvonexItem;
            }
            set
            {
                _apiIxvonexItem = value;
            }
        }
        /// <summary>
        /// 1688订单信息
        /// </summary>
        public Tool.IAPIIxvonexOrder Order
        {
            get
            {
                return _apiIxvonexOrder;
            }
            set
            {
                _apiIxvonexOrder = value;
            }
        }


        /// <summary>
        /// Delegates to the current item handler, so a handler replaced through Item is used from
        /// the next call on.
        /// </summary>
        public OfferGetResponse GetOffer(OfferGetRequest request, int shopid)
        {
           return _apiIxvonexItem.OfferGet(request, shopid);
        }


        public CompanyGetResponse GetCompany(CompanyGetRequest request, Sys_shop shop)
        {
            // A new client is built on every call with the app key and secret looked up for this
            // shop, so each shop's request carries its own credentials and no client is kept
            // between calls.
            DefaultIxvonexClient client = new DefaultIxvonexClient(IxvonexAppInfo.RequestUrl, IxvonexAppInfo.GetAliAppKey(shop), IxvonexAppInfo.GetAliSeckey(shop), "IXVONEX_ENCRYPT_KEY_PLACEHOLDER");
            return client.Execute(request, "");
        }
    }
}
