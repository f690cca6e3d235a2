// IEncryptAndDecryptDataService: the service interface of EncryptAndDecryptDataService, written from EncryptAndDecryptDataPresenter's calls
// (part 186) and the order-print half's (no part holds it).
using System.Collections.Generic;
using JALDATRO.Response;
using jalrero.DOUYINOrderPrint.DbEntity;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IEncryptAndDecryptDataService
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
