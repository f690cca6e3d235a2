// IEncryptAndDecryptDataPresenter: the presenter interface of EncryptAndDecryptDataPresenter, written from it (no part holds it).
using JALDATRO.Response;
using System.Collections.Generic;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Presenter;
using jalrero.DOUYINOrderPrint.IPresenter;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IEncryptAndDecryptDataPresenter
    {
        bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg);
        IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist);
        void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type);
        bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg);
        bool GetBatchSensitiveData(IList<Bill_order> orderList, ref string emptyEncryptOrderCodes, ref Dictionary<string, int> noMatchEncryptOrderCodes);
        bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg);
        string SearchIndex(int shopId, string text, string type);
    }
}
