/*
 * Supports editing product short titles. GetBillOrderProducts loads order product lines and maps
 * each product's online key to the name of the shop its order belongs to. The remaining methods
 * forward deletes and updates straight to IManageShortTitleDao.
 */
using System.Collections.Generic;

using jalrero.AmazonOrderPrint.IDao;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Bill_order = jalrero.AmazonOrderPrint.DbEntity.Bill_order;
using Bill_orderProduct = jalrero.AmazonOrderPrint.DbEntity.Bill_orderProduct;

namespace jalrero.AmazonOrderPrint.Service
{
    /// <summary>
    /// 编辑商品简称公用方法
    /// </summary>
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        private IManageShortTitleDao _manageShortTitleDao;

        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// 获取订单商品列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="dicShop">传出字典存储订单对应的店铺名</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The as cast yields null if the DAO returns an IList that is not a List<Bill_order>;
            // in that case the shop dictionary stays empty.
            List<Bill_order> orders = _manageShortTitleDao.GetOrder() as List<Bill_order>;
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> products = _manageShortTitleDao.GetBillOrderProducts(id, code);

            // With no product list both results are empty: null is returned and dicShop is empty.
            if (products == null) return null;

            if (orders != null)
            {
                // The loop variable is a product line; each one is matched to its order through
                // Bill_order_id.
                foreach (var order in products)
                {
                    // Find scans the whole order list for every product.
                    Bill_order temp = orders.Find(p => p.Id == order.Bill_order_id);
                    if (temp == null)
                        dicShop[order.Productonlinekey] = "";
                    else
                        dicShop[order.Productonlinekey] = ToolServer.ShopData.GetShopById(temp.Shopid).Name;
                }
            }

            return products;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            // Forwards the id to the DAO unchanged.
            _manageShortTitleDao.DeleteOrder(id);
        }

        public void Update(Bill_orderProduct product)
        {
            // Overload without the change-record flag; what it defaults to is decided by the DAO.
            _manageShortTitleDao.Update(product);
        }
        /// <summary>
        /// 修改订单商品
        /// </summary>
        /// <param name="product"></param>
        /// <param name="isDel">是否需要增加变更记录  true不需要</param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }

    }
}
