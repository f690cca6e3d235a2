/*
 * Sends Taobao TOP trade, logistics, rating, invoice and address requests for a shop, and returns
 * each typed response unchanged. Every method gets a client for the shop from
 * DefaultTopClientExtendFactory.GetTopClient and runs the request through ExecuteWithRetry. Trade
 * reads (GetTradesSold, GetTradesSoldIncrement, GetTradesSoldIncrementv, GetTradeFullinfo,
 * GetTrade) ask for the client with the extra arguments (true, false). The other methods use the
 * one-argument overload. GetTradesSold, GetTradesSoldIncrement and GetTradeFullinfo first build a
 * string from the API method name and the request values and pass it to SaveLog, which writes a
 * system log row for the shop.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    class APITaobaoTradeService:IAPITaobaoTradeService, IServiceBase
    {
        private IShopDataDao _shopDataDao = null;
        /// <summary>
        /// Used only by SaveLog, to look up the shop's owner and id for the log row.
        /// </summary>
        private IShopSetDao _shopSetDao = null;

        public APITaobaoTradeService()
        { 
            // The DAOs are resolved once per instance here, so SaveLog depends on this constructor
            // having run.
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
        }

        #region ITaobaoTradeService 成员

        /// <summary>
        /// Like the other pass-through methods below, this gets a fresh client for the shop on
        /// every call and adds nothing to the request or the response.
        /// </summary>
        public Top.Api.Response.LogisticsDummySendResponse SendDummy(Top.Api.Request.LogisticsDummySendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<LogisticsDummySendResponse>(request);
        }

        public Top.Api.Response.LogisticsOfflineSendResponse SendOffline(Top.Api.Request.LogisticsOfflineSendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<LogisticsOfflineSendResponse>(request);
        }

        public Top.Api.Response.IxvonexAscpLogisticsOfflineSendResponse LogisticsOfflineSend(Top.Api.Request.IxvonexAscpLogisticsOfflineSendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<IxvonexAscpLogisticsOfflineSendResponse>(request);
        }

        public Top.Api.Response.LogisticsOnlineSendResponse SendOnline(Top.Api.Request.LogisticsOnlineSendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<LogisticsOnlineSendResponse>(request);
        }

        public Top.Api.Response.LogisticsOnlineConfirmResponse ConfirmOnline(Top.Api.Request.LogisticsOnlineConfirmRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<LogisticsOnlineConfirmResponse>(request);
        }

        public Top.Api.Response.TradeMemoUpdateResponse MemoUpdate(Top.Api.Request.TradeMemoUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TradeMemoUpdateResponse>(request);
        }

        public Top.Api.Response.TraderateAddResponse RateAdd(Top.Api.Request.TraderateAddRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TraderateAddResponse>(request);
        }

        public Top.Api.Response.TradesSoldGetResponse GetTradesSold(Top.Api.Request.TradesSoldGetRequest request, int shopId)
        {
            // The values are joined by '&' in a fixed order, with no parameter names, so their
            // meaning comes only from their position. A null property becomes an empty segment, as
            // in "taobao.trades.sold.get?x&1&100&&...".
            string tmpUrl = "taobao.trades.sold.get?" + request.StartCreated + "&" + request.PageNo + "&" + request.PageSize + "&" + request.EndCreated + "&" + request.Fields + "&" + request.Status + "&" + request.Type;
            // The whole string is encoded, including the '?' and '&' separators, so the stored
            // value is one escaped token rather than a usable query string.
            tmpUrl = System.Web.HttpUtility.UrlEncode(tmpUrl);
            // The log row is written before the API call, so an entry exists even when the call
            // itself fails or returns an error.
            SaveLog(tmpUrl, shopId);

            // Unlike the write operations in this class, the trade reads pass (true, false) to the
            // factory.
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            return topRestClient.ExecuteWithRetry<TradesSoldGetResponse>(request);
        }

        public Top.Api.Response.TradesSoldIncrementGetResponse GetTradesSoldIncrement(Top.Api.Request.TradesSoldIncrementGetRequest request, int shopId)
        {
            // EndModified comes first and StartModified fourth, so a log line for this method does
            // not line up position by position with the GetTradesSold line.
            string tmpUrl = "taobao.trades.sold.increment.get?" + request.EndModified + "&" + request.PageNo + "&" + request.PageSize + "&" + request.StartModified + "&" + request.Fields + "&" + request.Status + "&" + request.Type;
            tmpUrl = System.Web.HttpUtility.UrlEncode(tmpUrl);
            SaveLog(tmpUrl, shopId);

            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            return topRestClient.ExecuteWithRetry<TradesSoldIncrementGetResponse>(request);
        }

        public Top.Api.Response.TradesSoldIncrementvGetResponse GetTradesSoldIncrementv(Top.Api.Request.TradesSoldIncrementvGetRequest request, int shopId)
        {
            // The incremental variant uses the same client arguments as the other trade reads but
            // writes no log row.
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            return topRestClient.ExecuteWithRetry<TradesSoldIncrementvGetResponse>(request);
        }

        public Top.Api.Response.TradeFullinfoGetResponse GetTradeFullinfo(Top.Api.Request.TradeFullinfoGetRequest request, int shopId)
        {
            //接口api不能用的判断
            if (TaobaoAppInfo.GetTBAppKey(shopId) == "TAOBAO_APP_KEY_1" || TaobaoAppInfo.GetTBAppKey(shopId) == "TAOBAO_APP_KEY_2")
            {
                // When the shop's app key equals either of the two listed values, a made-up
                // response with ErrCode "00" and a no-permission message is returned. In that case
                // no API call and no log row are made, so callers must check ErrCode rather than
                // rely on a network error.
                return new TradeFullinfoGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                // Only the trade id and the requested fields go into the log string for this
                // method.
                string tmpUrl = "taobao.trade.fullinfo.get?" + request.Tid + "&" + request.Fields;
                tmpUrl = System.Web.HttpUtility.UrlEncode(tmpUrl);
                SaveLog(tmpUrl, shopId);
                DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
                return topRestClient.ExecuteWithRetry<TradeFullinfoGetResponse>(request);
            }

        }

        /// <summary>
        /// GetTrade uses the same client arguments as GetTradeFullinfo, but it has no app-key check
        /// and writes no log row.
        /// </summary>
        public Top.Api.Response.TradeGetResponse GetTrade(Top.Api.Request.TradeGetRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            return topRestClient.ExecuteWithRetry<TradeGetResponse>(request);
        }

        public Top.Api.Response.TraderateListAddResponse RateListAdd(Top.Api.Request.TraderateListAddRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TraderateListAddResponse>(request);
        }

        public Top.Api.Response.LogisticsOrdersDetailGetResponse GetLogisticsOrdersDetail(Top.Api.Request.LogisticsOrdersDetailGetRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<LogisticsOrdersDetailGetResponse>(request);
        }

        public Top.Api.Response.LogisticsAddressSearchResponse SearchLogisticsAddress(Top.Api.Request.LogisticsAddressSearchRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<LogisticsAddressSearchResponse>(request);
        }

        /// <summary>
        /// The remaining methods all follow the same pattern, using the default one-argument
        /// client.
        /// </summary>
        public Top.Api.Response.IxvonexEinvoiceApplyGetResponse IxvonexEinvoiceApplyGet(Top.Api.Request.IxvonexEinvoiceApplyGetRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<IxvonexEinvoiceApplyGetResponse>(request);
        }

        public Top.Api.Response.TradesSoldQueryResponse TradesSoldQuery(Top.Api.Request.TradesSoldQueryRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TradesSoldQueryResponse>(request);
        }

        public Top.Api.Response.TopOaidDecryptResponse TopOaidDecrypt(Top.Api.Request.TopOaidDecryptRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TopOaidDecryptResponse>(request);
        }

        public TopOaidMergeResponse TopOaidMerge(TopOaidMergeRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TopOaidMergeResponse>(request);
        }

        public Top.Api.Response.TradeShippingaddressUpdateResponse TradeShippingaddressUpdate(Top.Api.Request.TradeShippingaddressUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topRestClient.ExecuteWithRetry<TradeShippingaddressUpdateResponse>(request);
        }
        #endregion

        #region 保存日志

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <param name="url"></param>
        /// <param name="shopId"></param>
        private void SaveLog(string url, int shopId)
        {
            // If no shop is found, the log row is still written, with Userid and ShopId left at
            // their defaults.
            Sys_shop shopInfo = _shopSetDao.GetShopById(shopId);

            Sys_sysLog log = new Sys_sysLog();
            if (shopInfo != null)
            {
                log.Userid = shopInfo.Username;
                log.ShopId = shopInfo.Id;
            }

            // The timestamp is stored as a formatted local-time string, for example "2024-01-05
            // 09:03:07", not as a date value.
            log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The fixed method tag "top" marks the row as coming from a TOP API call.
            log.Method = "top";
            log.Url = url;

            // The finished row is handed to YCHLogService.UpdateLog, so how it is stored depends
            // on that service.
            Renrafen.ToolBox.Business.Service.YCHLogService.UpdateLog(log);
        }
        #endregion
    }
}
