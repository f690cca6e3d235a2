// IDecryptAndEncryptMsgService: the service interface of DecryptAndEncryptMsgPresenter, written from its calls (no part holds it).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;

namespace jalrero.DYDDOrderPrint.IService
{
    public interface IDecryptAndEncryptMsgService
    {
        bool GetOneOrderDecryptMsg(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptMsg(IList<Bill_order> orderlist);
    }
}
