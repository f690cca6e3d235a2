/*
 * Maintains product short titles. GetBillOrderProducts loads the products for an id and code, then
 * looks up each product's order to build a map from product online key to shop name. The delete
 * and update calls are passed to the injected data-access object unchanged.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.IxvonexOrderPrint.IDao;
using jalrero.IxvonexOrderPrint.DbEntity;
using jalrero.IxvonexOrderPrint.IService;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Common;
using jalrero.IxvonexOrderPrint.Common;

namespace jalrero.IxvonexOrderPrint.Service
{
    /// <summary>
    /// 商品简称维护服务
    /// </summary>
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        private IManageShortTitleDao _manageShortTitleDao;

        ///<summary>
        /// 构造
        ///</summary>
        ///<param name="manageShortTitleDao"></param>
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        ////<summary>
        /// 查询商品简称订单列表
        ///</summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="dicShop"></param>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The dictionary is created before the null check, so the out parameter is never null,
            // even when the product list is.
            dicShop = new Dictionary<string, string>();
            var list = _manageShortTitleDao.GetBillOrderProducts(id, code);
            // A null list comes back as null with an empty map; an empty list comes back with an
            // empty map.
            if (list == null)
            {
                return null;
            }

            foreach (var o in list)
            {
                // One order lookup per product, so the number of queries grows with the list.
                Bill_order order = _manageShortTitleDao.GetOrderById(o.Bill_order_id);
                if (order == null)
                {
                    // Products whose order is not found still get an entry, with an empty shop
                    // name.
                    dicShop[o.Productonlinekey] = "";
                    continue;
                }
                // Written through the indexer, so products sharing an online key keep the shop
                // name of the last one processed.
                dicShop[o.Productonlinekey] = ShopData.GetShopById(order.Shopid).Name;

            }
            return list;



        }

        ////<summary>
        /// 将订单全部商品的短标题都设置为空，将该订单下的所有商品删除
        ///</summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }

        ////<summary>
        /// 保存信息
        ///</summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        /// <summary>
        /// 保存信息
        /// </summary>
        /// <param name="product"></param>
        /// <param name="isDel"></param>
        /// 
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // The isDel flag is forwarded as given; the one-argument overload passes no flag.
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
