/*
 * Passes decryption, batch encryption and search-index requests for orders to the injected DAO and
 * returns what the DAO returns. Error text from the DAO comes back through the ref parameters,
 * alongside the bool result.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.KSOrderPrint.Service
{
    public class EncryptAndDecryptDataService : IEncryptAndDecryptDataService
    {
        private IEncryptAndDecryptDataDao _dao;

        public EncryptAndDecryptDataService(IEncryptAndDecryptDataDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// The bool result and erroMsg both come from the DAO; erroMsg is passed by ref so the DAO
        /// can fill in the reason for a failure.
        /// </summary>
        public bool GetOneOrderDecrypt(Bill_order order, ref string erroMsg)
        {
            return _dao.GetOneOrderDecrypt(order, ref erroMsg);
        }

        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            return _dao.GetOrderListDecryptData(orderlist);
        }

        public bool GetBatchEncryptData(IList<Bill_order> orderList, string type, ref string errorMsg)
        {
            return _dao.GetBatchEncryptData(orderList, type, ref errorMsg);
        }

        /// <summary>
        /// The shop id, text and type go to the DAO unchanged, and its string is the result.
        /// </summary>
        public string SearchIndex(int shopId, string text, string type)
        {
            return _dao.SearchIndex(shopId, text, type);
        }
    }

}
