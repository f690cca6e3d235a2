// EncryptAndDecryptDataService: the decrypt service of EncryptAndDecryptDataPresenter; no part of this tool holds it. Written after the
// Kuaishou tool's (part 109): each call goes to part 114's EncryptAndDecryptDataDao, which asks the Douyin platform through JALDATRO.
using System.Collections.Generic;
using JALDATRO.Response;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using Renrafen.ToolBox.Common;

namespace jalrero.DOUYINOrderPrint.Service
{
    public class EncryptAndDecryptDataService : IEncryptAndDecryptDataService, IServiceBase
    {
        private readonly IEncryptAndDecryptDataDao _dao;

        public EncryptAndDecryptDataService(IEncryptAndDecryptDataDao dao)
        {
            _dao = dao;
        }

        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            return _dao.GetOneOrderDecrypt(order, ref erroMsg);
        }

        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            return _dao.GetOrderListDecryptData(orderlist);
        }

        public void GetBatchSensitiveData(IList<ShopOrderDetail> orderOrderList, int shopId, string type)
        {
            _dao.GetBatchSensitiveData(orderOrderList, shopId, type);
        }

        public bool GetBatchSensitiveData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            return _dao.GetBatchSensitiveData(orderList, type, ref errorMsg);
        }

        public bool GetBatchSensitiveData(IList<Bill_order> orderList, ref string emptyEncryptOrderCodes, ref Dictionary<string, int> noMatchEncryptOrderCodes)
        {
            return _dao.GetBatchSensitiveData(orderList, ref emptyEncryptOrderCodes, ref noMatchEncryptOrderCodes);
        }

        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            return _dao.GetBatchEncryptData(orderList, type, ref errorMsg);
        }

        public string SearchIndex(int shopId, string text, string type)
        {
            return _dao.SearchIndex(shopId, text, type);
        }
    }
}
