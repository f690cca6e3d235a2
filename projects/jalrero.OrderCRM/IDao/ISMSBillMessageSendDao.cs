// ISMSBillMessageSendDao: the interface of the SMS marketing tool's SMSBillMessageSendDao (no part holds it), written from its implementer's public members.
using Renrafen.DataUtil;
using System.Collections.Generic;
using jalrero.OrderCRM.DbEntity;
using jalrero.OrderCRM.IDao;

namespace jalrero.OrderCRM.IDao
{
    public interface ISMSBillMessageSendDao
    {
        void GetBillOrderList(Session session, int shopId, string orderCode, string receicverName, string tradeTime, int orderState, ref IList<Bill_order> orderList, string mobile);
    }
}
