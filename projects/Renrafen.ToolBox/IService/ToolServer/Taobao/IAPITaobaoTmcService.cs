/*
 * Declares message calls: producing a message, consuming pending messages, confirming them, and
 * producing a Qimen event. Each takes a request and a shopId.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// By their summaries, MessagesConsume fetches messages and MessagesConfirm acknowledges them,
    /// so a caller consumes first and then confirms what it received.
    /// </summary>
    interface IAPITaobaoTmcService : IServiceBase
    {
        /// <summary>
        /// 向TMC系统发布消息
        /// </summary>
        TmcMessageProduceResponse MessageProduce(TmcMessageProduceRequest request, int shopId);

        /// <summary>
        /// 确认消息
        /// </summary>
        TmcMessagesConfirmResponse MessagesConfirm(TmcMessagesConfirmRequest request, int shopId);

        /// <summary>
        /// 获取消息
        /// </summary>
        TmcMessagesConsumeResponse MessagesConsume(TmcMessagesConsumeRequest request, int shopId);

        /// <summary>
        /// 事件发布
        /// </summary>
        QimenEventProduceResponse QimenEventProduce(QimenEventProduceRequest request, int shopId);
    }
}
