/*
 * Declares a message fetching service with Start and Stop and two events. The two delegate types
 * share one signature but are distinct types, so a handler typed for one event cannot be passed to
 * the other without conversion.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 第一次获取
    /// </summary>
    /// <param name="msgList"></param>
    public delegate void HaveGetMsgHandler(IList<Sys_msg> msgList);

    /// <summary>
    /// 轮询方式获取
    /// </summary>
    /// <param name="msgList"></param>
    public delegate void HaveGetMsgPollingHandler(IList<Sys_msg> msgList);

    internal interface IMsgGetService : IServiceBase
    {
        event HaveGetMsgHandler HaveGetMsg;

        event HaveGetMsgPollingHandler HaveGetMsgPolling;

        void Start();

        void Stop();
    }
}
