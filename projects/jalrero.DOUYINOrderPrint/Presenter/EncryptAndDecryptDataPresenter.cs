/*
 * A presenter with no view that forwards every call to the encryption and decryption service
 * unchanged and returns its result. The GetBatchSensitiveData overloads differ in input and error
 * reporting. The ShopOrderDetail form takes a shop id and returns nothing, and the first
 * Bill_order form reports one error message through ref. The last form reports empty and unmatched
 * encrypted order codes through ref.
 */
using JALDATRO.Response;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using System.Collections.Generic;

namespace jalrero.DOUYINOrderPrint.Presenter
{
    public class EncryptAndDecryptDataPresenter : IEncryptAndDecryptDataPresenter
    {
        private IEncryptAndDecryptDataService _service;

        public EncryptAndDecryptDataPresenter(IEncryptAndDecryptDataService service)
        {
            this._service = service;
        }

        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            // The service writes any error text into erroMsg, which is passed by ref.
            return _service.GetOneOrderDecrypt(order, ref erroMsg);
        }

        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            // Whether the returned list is the input list or a new one is decided by the service.
            return _service.GetOrderListDecryptData(orderlist);
        }

        public void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type)
        {
            _service.GetBatchSensitiveData(orderOrderList, shopId, type);
        }

        public bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            return _service.GetBatchSensitiveData(orderList, type, ref errorMsg);
        }

        public bool GetBatchSensitiveData(IList<Bill_order> orderList, ref string emptyEncryptOrderCodes, ref Dictionary<string, int> noMatchEncryptOrderCodes)
        {
            // The service fills both ref values, the empty-encryption codes as one string and the
            // unmatched codes as a dictionary from string to int.
            return _service.GetBatchSensitiveData(orderList, ref emptyEncryptOrderCodes, ref noMatchEncryptOrderCodes);
        }

        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            return _service.GetBatchEncryptData(orderList, type, ref errorMsg);
        }

        public string SearchIndex(int shopId, string text, string type)
        {
            // Shop id, text and type are passed unchanged and the service's string is returned.
            return _service.SearchIndex(shopId, text, type);
        }
    }
}
