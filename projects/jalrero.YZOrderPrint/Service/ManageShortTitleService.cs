/*
 * Returns order product lines together with the name of the shop that owns each line's order, and
 * forwards deletes and updates to an IManageShortTitleDao. GetBillOrderProducts loads all orders
 * and the requested products from the dao. It matches each product to its order by order id and
 * looks up the shop name through ToolServer.ShopData.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.YZOrderPrint.IService;
using jalrero.YZOrderPrint.IDao;
using jalrero.YZOrderPrint.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.YZOrderPrint.Service
{
    /// <summary>
    /// 管理商品简称的service实现类
    /// </summary>
    public class ManageShortTitleService : IManageShortTitleService, IServiceBase
    {
        /// <summary>
        /// 管理商品简称的数据层
        /// </summary>
        private IManageShortTitleDao _manageShortTitleDao;

        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// 根据Id取得具体的商品集合
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="code">订单号 or 物流编号（具体看id）</param>
        /// <param name="dicShop">返回key为productOnLineKey，Value为商品所属网店名称的字典</param>
        /// <returns>商品列表</returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            // The as cast yields null when the dao returns any IList other than List<Bill_order>;
            // in that case, as when it returns null, no shop names are filled.
            List<Bill_order> orders = _manageShortTitleDao.GetOrder() as List<Bill_order>;
            // The out dictionary is created before the early return, so callers always get a
            // non-null dictionary, empty when there are no products.
            dicShop = new Dictionary<string, string>();

            IList<Bill_orderProduct> listOrderProducts = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if(listOrderProducts == null)
            {
                return null;
            }
            if (orders != null)
            {
                foreach (var order in listOrderProducts)
                {
                    Bill_order tmpOrder = orders.Find(p => p.Id == order.Bill_order_id);
                    if (tmpOrder == null)
                    {
                        // A product whose order is not found maps to an empty name. The indexer
                        // overwrites, so products sharing an online key keep the last one's shop:
                        // key K from shop S1 and then S2 ends as K→S2.
                        dicShop[order.Productonlinekey] = "";
                    }
                    else
                    {
                        dicShop[order.Productonlinekey] = ToolServer.ShopData.GetShopById(tmpOrder.Shopid).Name;
                    }
                }
            }
            return listOrderProducts;
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id">Id</param>
        public void DeleteOrder(int id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }

        /// <summary>
        /// 修改实体类
        /// </summary>
        /// <param name="product">一个商品的实体</param>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        /// <summary>
        /// 修改实体类
        /// </summary>
        /// <param name="product">一个商品的实体</param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // isDel is passed through unchanged; its effect is decided by the dao.
            _manageShortTitleDao.Update(product,isDel);
        }
    }
}
