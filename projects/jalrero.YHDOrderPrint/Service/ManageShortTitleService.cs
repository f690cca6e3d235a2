// ManageShortTitleService: the service of ManageShortTitlePresenter (part 092) over the tool's ManageShortTitleDao; no part of this tool holds
// it, written after the Kuaishou tool's (part 109), as the Beibei tool's copy.
using System.Collections.Generic;
using jalrero.YHDOrderPrint.DbEntity;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.IService;
using Renrafen.ToolBox.Tool;

namespace jalrero.YHDOrderPrint.Service
{
    public class ManageShortTitleService : IManageShortTitleService
    {
        private IManageShortTitleDao _manageShortTitleDao;

        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }

        /// <summary>
        /// 订单商品，及其网店名称（按商品在线编号）
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code, out Dictionary<string, string> dicShop)
        {
            var list = _manageShortTitleDao.GetOrder() as List<Bill_order>;
            dicShop = new Dictionary<string, string>();
            var billOrderProducts = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if (billOrderProducts == null)
                return null;
            if (list != null)
                foreach (var order in billOrderProducts)
                {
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

        public void Update(Bill_orderProduct product, bool isDel)
        {
            _manageShortTitleDao.Update(product, isDel);
        }
    }
}
