/*
 * Passes order-product queries, order deletion and short-name or product updates to the
 * IManageShortTitleDao given in the constructor. The only logic it adds is in
 * GetBillOrderProducts.
 */
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using System.Collections.Generic;

namespace jalrero.OrderSaleCount.Service
{
    public class ManageShortTitleService : IManageShortTitleService, Renrafen.ToolBox.Common.IServiceBase
    {
        private IManageShortTitleDao _manageShortTitleDao;
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // dicShop is always set to a new empty dictionary and nothing here fills it, so
            // callers get an empty dictionary in every case.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct>  listProduct = _manageShortTitleDao.GetBillOrderProducts(id, code);
            // A null from the dao is returned as null; otherwise the dao's list is returned as is.
            if (listProduct == null)
            {
                return null;
            }
            return listProduct;
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }
        /// <summary>
        /// 修改简称
        /// </summary>
        /// <param name="dicProductCode"></param>
        /// <param name="dicProdcuctName"></param>
        public void Update(Dictionary<string, Bill_itemShortName> dicProductCode, Dictionary<string, string> dicProdcuctName)
        {
            // Both dictionaries go to the dao together in one call, with no checks here.
            _manageShortTitleDao.Update(dicProductCode, dicProdcuctName);
        }
        /// <summary>
        /// 修改属性
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product,bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
