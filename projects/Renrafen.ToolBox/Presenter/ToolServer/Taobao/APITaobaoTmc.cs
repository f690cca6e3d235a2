/*
 * Wraps the Taobao message-channel calls of IAPITaobaoTmc around the injected
 * IAPITaobaoTmcService. Producing a message is gated: when the shop's app key from GetTBAppKey
 * equals either listed string, a local error response is returned and nothing is sent. Confirming,
 * consuming and the event report always reach the service.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    class APITaobaoTmc:IAPITaobaoTmc
    {
        private IAPITaobaoTmcService _aPITaobaoTmcService = null;
        public APITaobaoTmc(IAPITaobaoTmcService aPITaobaoTmcService)
        {
            _aPITaobaoTmcService = aPITaobaoTmcService;
        }


        /// <summary>
        /// 发布消息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public TmcMessageProduceResponse MessageProduce(TmcMessageProduceRequest request, int shopId)
        {
            // GetTBAppKey runs twice per call, once for each comparison. A key that matches
            // neither string, or a null key, sends the request on to the service.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new TmcMessageProduceResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoTmcService.MessageProduce(request, shopId);
            }
        }


        /// <summary>
        /// 确认消息记录，使发布的消息被确认消费
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmcMessagesConfirmResponse MessagesConfirm(TmcMessagesConfirmRequest request, int shopId)
        {
            // Confirming and consuming are not gated, so a shop whose produce call is refused can
            // still consume and confirm messages.
            return _aPITaobaoTmcService.MessagesConfirm(request, shopId);
        }


        /// <summary>
        /// 消费消息
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public TmcMessagesConsumeResponse MessagesConsume(TmcMessagesConsumeRequest request, int shopId)
        {
            return _aPITaobaoTmcService.MessagesConsume(request, shopId);
        }

        /// <summary>
        /// 奇门事件上报
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public QimenEventProduceResponse QimenEventProduce(QimenEventProduceRequest request, int shopId)
        {
            // The event report is forwarded with its shop id like the other calls, with no key
            // check.
            return _aPITaobaoTmcService.QimenEventProduce(request, shopId);
        }
    }
}
