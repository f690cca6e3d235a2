/*
 * Manages product short titles. GetBillOrderProducts loads order products and also fills a map
 * from each product online key to the name of the shop that owns the order. The delete and update
 * methods pass straight through to IManageShortTitleDao.
 */
using System.Collections.Generic;
using jalrero.CCJOrderPrint.IService;

namespace jalrero.CCJOrderPrint.Service
{
    public class ManageShortTitleService:IManageShortTitleService
    {
        private jalrero.CCJOrderPrint.IDao.IManageShortTitleDao _manageShortTitleDao;

        public ManageShortTitleService(jalrero.CCJOrderPrint.IDao.IManageShortTitleDao manageShortTitleDao)
        {
            this._manageShortTitleDao = manageShortTitleDao;
        }

        public IList<DbEntity.Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The 'as' cast yields null when the DAO returns an IList that is not a List. In that
            // case the shop map stays empty.
            List<DbEntity.Bill_order> orders = _manageShortTitleDao.GetOrder() as List<DbEntity.Bill_order>;
            // The map is created before the early return, so the out parameter is always set, even
            // when the method returns null.
            dicShop = new Dictionary<string, string>();

            IList<DbEntity.Bill_orderProduct> orderProducts = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if (orderProducts == null) { return null; }

            if (orders != null)
            {
                DbEntity.Bill_order order;
                foreach (DbEntity.Bill_orderProduct orderProduct in orderProducts)
                {
                    // Linear search over all orders for each product, matching on the product's
                    // Bill_order_id.
                    order = orders.Find(p => { return p.Id == orderProduct.Bill_order_id; });
                    // A product whose order is not found maps to an empty shop name. Products that
                    // share an online key overwrite each other, so the last one wins.
                    if (order == null) { dicShop[orderProduct.Productonlinekey] = ""; }
                    else
                    {
                        // The shop name comes from ShopData.GetShopById, using the matched order's
                        // Shopid.
                        dicShop[orderProduct.Productonlinekey] = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(order.Shopid).Name;
                    }
                }
            }

            return orderProducts;
        }
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }

        public void Update(DbEntity.Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        /// <summary>
        /// The isDel flag is passed to the DAO unchanged.
        /// </summary>
        public void Update(DbEntity.Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product,isDel);
        }
    }
}
