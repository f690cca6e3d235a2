/*
 * Thin presenter that passes order decryption, batch encryption and index search requests
 * unchanged to IEncryptAndDecryptDataService and keeps no state of its own. The methods with a ref
 * string let the service return an error message alongside the boolean result.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
namespace jalrero.KSOrderPrint.Presenter
{
    public class EncryptAndDecryptDataPresenter:IEncryptAndDecryptDataPresenter
    {
        private IEncryptAndDecryptDataService _service;

        public EncryptAndDecryptDataPresenter(IEncryptAndDecryptDataService service)
        {
            _service = service;
        }

        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            return _service.GetOneOrderDecrypt(order,ref erroMsg);
        }

        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            // The caller receives whatever list the service returns; this layer adds no filtering.
            return _service.GetOrderListDecryptData(orderlist);
        }

        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            return _service.GetBatchEncryptData(orderList,type,ref errorMsg);
        }

        public string SearchIndex(int shopId, string text, string type)
        {
            return _service.SearchIndex(shopId,text,type);
        }
    }
}
