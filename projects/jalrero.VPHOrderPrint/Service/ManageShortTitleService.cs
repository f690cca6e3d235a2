/*
 * Manages product short titles through the injected DAO. GetBillOrderProducts loads the matching
 * products and all orders, then builds a map from each product's online key to the name of the
 * shop its order belongs to. The other methods forward deletes and updates to the DAO unchanged.
 */
using System.Collections.Generic;

using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.IDao;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;
using Renrafen.ApiClient.Models.Express.Order;
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace jalrero.VPHOrderPrint.Service
{
    // <summary>
    // 商品简称管理Service
    // </summary>
    public class ManageShortTitleService : IManageShortTitleService
    {
        private IManageShortTitleDao _manageShortTitleDao;
        // <summary>
        // 构造方法获取dao
        // </summary>
        // <param name="manageShortTitleDao"></param>
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        // <summary>
        // 获取商品信息
        // </summary>
        // <param name="Id"></param>
        // <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id,string code,out Dictionary<string,string> dicShop)
        {
            // The as cast yields null when the DAO returns any other list type, and in that case
            // no shop names are filled in.
            List<Bill_order> orders = _manageShortTitleDao.GetOrder() as List<Bill_order>;
            // Assigned before the early return, since an out parameter must be set on every path.
            dicShop = new Dictionary<string, string>();
            var billOrderProducts = _manageShortTitleDao.GetBillOrderProducts(id,code);
            // With no products the result is null, not an empty list, and dicShop is already an
            // empty dictionary.
            if (billOrderProducts == null) return null;
            if (orders != null)
            {
                foreach (var order in billOrderProducts)
                {
                    // Each product is matched to its order by comparing the order Id with the
                    // product's Bill_order_id, one linear search per product.
                    Bill_order listOrder = orders.Find(p => p.Id == order.Bill_order_id);
                    // A product whose order is not found maps to an empty string; products that
                    // share an online key keep the shop name of the last one processed.
                    if (listOrder == null) dicShop[order.Productonlinekey] = "";
                    else dicShop[order.Productonlinekey] = ToolServer.ShopData.GetShopById(listOrder.Shopid).Name;
                }
            }
            return billOrderProducts;
        }

        // <summary>
        // 删除订单
        // </summary>
        // <param name="Id"></param>
        // <returns></returns>
        public void DeleteOrder(int id)
        {
            // The id goes straight to the DAO; what gets deleted is decided there.
            _manageShortTitleDao.DeleteOrder(id);
        }

        // <summary>
        // 修改订单
        // </summary>
        // <param name="Id"></param>
        // <returns></returns>
        public void Update(Bill_orderProduct product)
        {
            _manageShortTitleDao.Update(product);
        }

        // <summary>
        // 修改订单
        // </summary>
        // <param name="Id"></param>
        // <returns></returns>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // Passes isDel through unchanged; its effect is decided by the DAO.
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
