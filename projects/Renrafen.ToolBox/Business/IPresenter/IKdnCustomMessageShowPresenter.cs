/*
 * Presenter contract for a credit display view: it fetches a credit amount with a member code,
 * shows them, and sends a buy order built from string pairs.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Business.IPresenter
{
    /// <summary>
    /// 团队消息显示界面业务接口
    /// </summary>
    public interface IKdnCustomMessageShowPresenter : IPresenterBase
    {
        void StartShowView(decimal creditAmount, string memberCode);
        /// <summary>
        /// The activity flag and member code come back through ref parameters, so callers must
        /// assign both before the call.
        /// </summary>
        decimal CreditAmoutGet(ref int isActive,ref string memberCode);
        void SendBuyOrder(Dictionary<string, string> dicRenrafen);
    }
}
