/*
 * Thin service over the short-title DAO. It reads products for an id and a code, and forwards
 * delete and update calls unchanged.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Service
{
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        private IManageShortTitleDao _manageShortTitleDao;
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // GetOrder's result is discarded; the call is made before the product query.
            _manageShortTitleDao.GetOrder();
            // dicShop is always returned as a new empty dictionary.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> billOrderProducts = _manageShortTitleDao.GetBillOrderProducts(id, code);
            // A null result from the DAO is returned as null; any other list is returned
            // unchanged.
            if (billOrderProducts == null)
            {
                return null;
            }
            return billOrderProducts;
        }

        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }

        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        /// <summary>
        /// Overload that also passes isDel through to the DAO.
        /// </summary>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
