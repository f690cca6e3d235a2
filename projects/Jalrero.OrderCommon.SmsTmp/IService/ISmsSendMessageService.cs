/*
 * Declares the SMS sending service: sending messages for a list of orders under a template type
 * with a string result, and checking by template type whether sending is on.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace Jalrero.OrderCommon.SmsTmp.IService
{
    public interface ISmsSendMessageService : IServiceBase
    {
        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="billOrderList">订单列表</param>
        /// <param name="templateType">短信类型</param>
        /// <returns></returns>
        string SendSmsMessage(IList<Bill_orders> billOrderList, int templateType);
        bool SMSIsWork(int templateType);
    }
}
