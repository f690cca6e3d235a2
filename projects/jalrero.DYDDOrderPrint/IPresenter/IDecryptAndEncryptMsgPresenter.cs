// IDecryptAndEncryptMsgPresenter: the interface of DecryptAndEncryptMsgPresenter, written from its implementer (its public members).
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.IPresenter;

namespace jalrero.DYDDOrderPrint.IPresenter
{
    public interface IDecryptAndEncryptMsgPresenter
    {
        bool GetOneOrderDecryptMsg(Bill_order order,ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptMsg(IList<Bill_order> orderlist);
    }
}
