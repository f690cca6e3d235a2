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
    /// <summary>
    /// Forwards each marketplace request for a shop to that shop's TOP client with retry. Only the
    /// order queries are written to the system log, and only those use the three-argument client
    /// overload.
    /// </summary>
    class APITaobaoTradeService:IAPITaobaoTradeService, IServiceBase
    {
        private IShopDataDao _shopDataDao = null;
        private IShopSetDao _shopSetDao = null;

        public APITaobaoTradeService()
        { 
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
            _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
        }

        #region ITaobaoTradeService 成员

        public Top.Api.Response.LogisticsDummySendResponse SendDummy(Top.Api.Request.LogisticsDummySendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            LogisticsDummySendResponse res = topRestClient.ExecuteWithRetry<LogisticsDummySendResponse>(request);
            return res;
        }

        public Top.Api.Response.LogisticsOfflineSendResponse SendOffline(Top.Api.Request.LogisticsOfflineSendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            LogisticsOfflineSendResponse res = topRestClient.ExecuteWithRetry<LogisticsOfflineSendResponse>(request);
            return res;
        }

        public Top.Api.Response.IxvonexAscpLogisticsOfflineSendResponse LogisticsOfflineSend(Top.Api.Request.IxvonexAscpLogisticsOfflineSendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            IxvonexAscpLogisticsOfflineSendResponse res = topRestClient.ExecuteWithRetry<IxvonexAscpLogisticsOfflineSendResponse>(request);
            return res;
        }

        public Top.Api.Response.LogisticsOnlineSendResponse SendOnline(Top.Api.Request.LogisticsOnlineSendRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            LogisticsOnlineSendResponse res = topRestClient.ExecuteWithRetry<LogisticsOnlineSendResponse>(request);
            return res;
        }

        public Top.Api.Response.LogisticsOnlineConfirmResponse ConfirmOnline(Top.Api.Request.LogisticsOnlineConfirmRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            LogisticsOnlineConfirmResponse res = topRestClient.ExecuteWithRetry<LogisticsOnlineConfirmResponse>(request);
            return res;
        }

        public Top.Api.Response.TradeMemoUpdateResponse MemoUpdate(Top.Api.Request.TradeMemoUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TradeMemoUpdateResponse res = topRestClient.ExecuteWithRetry<TradeMemoUpdateResponse>(request);
            return res;
        }

        public Top.Api.Response.TraderateAddResponse RateAdd(Top.Api.Request.TraderateAddRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TraderateAddResponse res = topRestClient.ExecuteWithRetry<TraderateAddResponse>(request);
            return res;
        }

        public Top.Api.Response.TradesSoldGetResponse GetTradesSold(Top.Api.Request.TradesSoldGetRequest request, int shopId)
        {
            // The log entry holds only the parameter values, joined by "&" in a fixed order,
            // without their names. A null value adds nothing, so two adjacent empty values show as
            // "&&". It is written before the call, so it exists even if the request fails.
            string tmpUrl = "taobao.trades.sold.get?" + request.StartCreated + "&" + request.PageNo + "&" + request.PageSize + "&" + request.EndCreated + "&" + request.Fields + "&" + request.Status + "&" + request.Type;
            // The whole string is URL-encoded, including the "?" and "&" separators. For example
            // "taobao.trades.sold.get?1&40" becomes "taobao.trades.sold.get%3f1%2640".
            tmpUrl = System.Web.HttpUtility.UrlEncode(tmpUrl);
            SaveLog(tmpUrl, shopId);

            // Order reads use GetTopClient(shopId, true, false). Keep these flags the same as in
            // the other order queries so that all of them get the same kind of client.
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            TradesSoldGetResponse res = topRestClient.ExecuteWithRetry<TradesSoldGetResponse>(request);
            return res;
        }

        public Top.Api.Response.TradesSoldIncrementGetResponse GetTradesSoldIncrement(Top.Api.Request.TradesSoldIncrementGetRequest request, int shopId)
        {
            string tmpUrl = "taobao.trades.sold.increment.get?" + request.EndModified + "&" + request.PageNo + "&" + request.PageSize + "&" + request.StartModified + "&" + request.Fields + "&" + request.Status + "&" + request.Type;
            tmpUrl = System.Web.HttpUtility.UrlEncode(tmpUrl);
            SaveLog(tmpUrl, shopId);

            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            TradesSoldIncrementGetResponse res = topRestClient.ExecuteWithRetry<TradesSoldIncrementGetResponse>(request);
            return res;
        }

        public Top.Api.Response.TradesSoldIncrementvGetResponse GetTradesSoldIncrementv(Top.Api.Request.TradesSoldIncrementvGetRequest request, int shopId)
        {
            // Unlike the other order queries, this one is sent without a log entry.
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            TradesSoldIncrementvGetResponse res = topRestClient.ExecuteWithRetry<TradesSoldIncrementvGetResponse>(request);
            return res;
        }

        public Top.Api.Response.TradeFullinfoGetResponse GetTradeFullinfo(Top.Api.Request.TradeFullinfoGetRequest request, int shopId)
        {
            //接口api不能用的判断
            if (TaobaoAppInfo.GetTBAppKey(shopId) == "TAOBAO_APP_KEY_1" || TaobaoAppInfo.GetTBAppKey(shopId) == "TAOBAO_APP_KEY_2")
            {
                // For these two app keys no request is sent and nothing is logged. A response is
                // built locally with ErrCode "00", so callers must check ErrCode rather than
                // assume that data came back.
                TradeFullinfoGetResponse data = new TradeFullinfoGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
                return data;
            }
            else
            {
                string tmpUrl = "taobao.trade.fullinfo.get?" + request.Tid + "&" + request.Fields;
                tmpUrl = System.Web.HttpUtility.UrlEncode(tmpUrl);
                SaveLog(tmpUrl, shopId);
                DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
                TradeFullinfoGetResponse res = topRestClient.ExecuteWithRetry<TradeFullinfoGetResponse>(request);
                return res;
            }

        }

        public Top.Api.Response.TradeGetResponse GetTrade(Top.Api.Request.TradeGetRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId, true, false);
            TradeGetResponse res = topRestClient.ExecuteWithRetry<TradeGetResponse>(request);
            return res;
        }

        public Top.Api.Response.TraderateListAddResponse RateListAdd(Top.Api.Request.TraderateListAddRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TraderateListAddResponse res = topRestClient.ExecuteWithRetry<TraderateListAddResponse>(request);
            return res;
        }

        public Top.Api.Response.LogisticsOrdersDetailGetResponse GetLogisticsOrdersDetail(Top.Api.Request.LogisticsOrdersDetailGetRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            LogisticsOrdersDetailGetResponse res = topRestClient.ExecuteWithRetry<LogisticsOrdersDetailGetResponse>(request);
            return res;
        }

        public Top.Api.Response.LogisticsAddressSearchResponse SearchLogisticsAddress(Top.Api.Request.LogisticsAddressSearchRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            LogisticsAddressSearchResponse res = topRestClient.ExecuteWithRetry<LogisticsAddressSearchResponse>(request);
            return res;
        }

        public Top.Api.Response.IxvonexEinvoiceApplyGetResponse IxvonexEinvoiceApplyGet(Top.Api.Request.IxvonexEinvoiceApplyGetRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            IxvonexEinvoiceApplyGetResponse res = topRestClient.ExecuteWithRetry<IxvonexEinvoiceApplyGetResponse>(request);
            return res;
        }

        public Top.Api.Response.TradesSoldQueryResponse TradesSoldQuery(Top.Api.Request.TradesSoldQueryRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TradesSoldQueryResponse res = topRestClient.ExecuteWithRetry<TradesSoldQueryResponse>(request);
            return res;
        }

        public Top.Api.Response.TopOaidDecryptResponse TopOaidDecrypt(Top.Api.Request.TopOaidDecryptRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TopOaidDecryptResponse res = topRestClient.ExecuteWithRetry<TopOaidDecryptResponse>(request);
            return res;
        }

        public TopOaidMergeResponse TopOaidMerge(TopOaidMergeRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TopOaidMergeResponse res = topRestClient.ExecuteWithRetry<TopOaidMergeResponse>(request);
            return res;
        }

        public Top.Api.Response.TradeShippingaddressUpdateResponse TradeShippingaddressUpdate(Top.Api.Request.TradeShippingaddressUpdateRequest request, int shopId)
        {
            DefaultTopClientExtend topRestClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            TradeShippingaddressUpdateResponse res = topRestClient.ExecuteWithRetry<TradeShippingaddressUpdateResponse>(request);
            return res;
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
            // The shop may not be found. The log is still written, but without a user or a shop
            // id.
            Sys_shop shopInfo = _shopSetDao.GetShopById(shopId);

            Sys_sysLog log = new Sys_sysLog();
            if (shopInfo != null)
            {
                log.Userid = shopInfo.Username;
                log.ShopId = shopInfo.Id;
            }

            // The time is stored as a local-time string, not as a DateTime, so it sorts correctly
            // only in this fixed format.
            log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            log.Method = "top";
            log.Url = url;

            Renrafen.ToolBox.Business.Service.YCHLogService.UpdateLog(log);
        }
        #endregion
    }
}
