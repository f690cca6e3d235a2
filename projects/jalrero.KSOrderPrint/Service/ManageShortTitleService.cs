/*
 * Reads order products for short-title management and maps each product's online key to the name
 * of its shop. It also passes order deletion and product updates to the injected DAO.
 */
using System.Collections.Generic;
using jalrero.KSOrderPrint.DbEntity;
using jalrero.KSOrderPrint.IDao;
using jalrero.KSOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.KSOrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService
    {
        private IManageShortTitleDao _manageShortTitleDao;

        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The cast gives null when GetOrder does not return a List, and then no shop names are
            // filled in.
            var list = _manageShortTitleDao.GetOrder() as List<Bill_order>;
            dicShop = new Dictionary<string, string>();
            var billOrderProducts = _manageShortTitleDao.GetBillOrderProducts(id, code);

            // A null product list returns null, with dicShop already set to an empty dictionary.
            if (billOrderProducts == null)
                return null;
            if (list != null)
                foreach (var order in billOrderProducts)
                {
                    // Finds the owning order by id. If none is found the key maps to "", otherwise
                    // to the name of the order's shop. When two products share an online key, the
                    // later one's shop name is kept.
                    var bill_Order = list.Find(p => p.Id == order.Bill_order_id);
                    if (bill_Order == null)
                        dicShop[order.Productonlinekey] = "";
                    else
                        dicShop[order.Productonlinekey] = ToolServer.ShopData.GetShopById(bill_Order.Shopid).Name;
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
        /// The isDel flag goes to the DAO together with the product; this overload adds no logic of
        /// its own.
        /// </summary>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
