// IEncryptAndDecryptDataPresenter: the presenter interface of EncryptAndDecryptDataPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IService;

namespace jalrero.KSOrderPrint.IPresenter
{
    public interface IEncryptAndDecryptDataPresenter
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
        string SearchIndex(int shopId, string text, string type);
    }
}
