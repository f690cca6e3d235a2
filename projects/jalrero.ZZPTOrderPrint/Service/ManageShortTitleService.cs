/*
 * Loads order products for short-title management, together with a map from each product's online
 * key to the name of its order's shop. Deletes and updates go straight through to the DAO.
 */
using System;
using System.Collections.Generic;
using jalrero.ZZPTOrderPrint.IDao;
using jalrero.ZZPTOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.ZZPTOrderPrint.DbEntity;

namespace jalrero.ZZPTOrderPrint.Service
{
   public class ManageShortTitleService:IManageShortTitleService, IServiceBase
    {
       jalrero.ZZPTOrderPrint.IDao.IManageShortTitleDao _manageShortTitleDao;
        #region 依赖注入构造函数
        public ManageShortTitleService(IManageShortTitleDao manageShortTitleDao)
        {
            _manageShortTitleDao = manageShortTitleDao;
        }
        #endregion
        /// <summary>
        /// 查询Bill_orderProduct
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<jalrero.ZZPTOrderPrint.DbEntity.Bill_orderProduct> GetBillOrderProducts(Int32 id, string code, out Dictionary<string,string> dicShop)
        {
            // When GetOrder's result is not a List of Bill_order, the as cast gives null and
            // dicShop is returned empty.
            List<jalrero.ZZPTOrderPrint.DbEntity.Bill_order> listOrder = _manageShortTitleDao.GetOrder() as List<jalrero.ZZPTOrderPrint.DbEntity.Bill_order>;
            // Assigned before the null return, so the out value is always a dictionary, even when
            // the product list is null.
            dicShop = new Dictionary<string, string>();
            IList<Bill_orderProduct> listOrderProduct = _manageShortTitleDao.GetBillOrderProducts(id, code);
            if (listOrderProduct == null) 
            {
                 return null;
            }
            if (listOrder != null)
            {
                foreach (Bill_orderProduct order in listOrderProduct)
                {
                    // Each product does a linear search of all orders, and a product whose order
                    // is not found maps to an empty shop name. Products sharing an online key
                    // write to one entry, so the last one's shop name wins.
                    Bill_order bill = listOrder.Find(p => { return p.Id == order.Bill_order_id; });
                    if (bill == null)
                    {
                        dicShop[order.Productonlinekey] = "";
                    }
                    else
                    {
                        dicShop[order.Productonlinekey] = ToolServer.ShopData.GetShopById(bill.Shopid).Name;
                    }
                }
            }
             return listOrderProduct;
        }
        /// <summary>
        /// 删除某个订单
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(Int32 id)
        {
            _manageShortTitleDao.DeleteOrder(id);
        }
        /// <summary>
        /// 更新Bill_orderProduct
        /// </summary>
        /// <param name="product"></param>
        public void Update(jalrero.ZZPTOrderPrint.DbEntity.Bill_orderProduct product)
        {
           _manageShortTitleDao.Update(product);
        }
    }
}
