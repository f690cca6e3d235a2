//公用
using Renrafen.ToolBox.Common;
//实体
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.SorterModel;
using Renrafen.ToolBox.DbEntity.ToolServer;
//EF
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer.Taobao;

using log4net;

using Top.Api.Response;
using Top.Api.Request;


namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// Message calls take a client per call from DefaultTopClientExtendFactory with the
    /// one-argument overload and return ExecuteWithRetry's response unchanged, so every message
    /// operation runs under the given shop's client and callers handle errors.
    /// </summary>
    class APITaobaoTmcService: IAPITaobaoTmcService, IServiceBase
    {
        /// <summary>
        /// 生产TMC消息
        /// </summary>
        /// <param name="request"></param>
        public TmcMessageProduceResponse MessageProduce(TmcMessageProduceRequest request, int shopId)
        {
            // The message content is built by the caller inside the request; nothing is added
            // here.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }


        /// <summary>
        /// 确认TMC消息已经被消费
        /// </summary>
        /// <param name="request"></param>
        public TmcMessagesConfirmResponse MessagesConfirm(TmcMessagesConfirmRequest request, int shopId)
        {
            // Confirmation goes through the same shop client as production and consumption.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 消费TMC消息
        /// </summary>
        /// <param name="request"></param>
        public TmcMessagesConsumeResponse MessagesConsume(TmcMessagesConsumeRequest request, int shopId)
        {
            // Consumption uses the same one-argument client; the request is passed through
            // unchanged.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }

        /// <summary>
        /// 生产奇门TMC消息
        /// </summary>
        /// <param name="request"></param>
        public QimenEventProduceResponse QimenEventProduce(QimenEventProduceRequest request, int shopId)
        {
            // Qimen events are produced through the same shop-bound client as the plain message
            // calls.
            DefaultTopClientExtend client = DefaultTopClientExtendFactory.GetTopClient(shopId);

            return client.ExecuteWithRetry(request);

        }
    }
}
