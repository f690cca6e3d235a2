/*
 * Service for recording orders. It forwards inserts of orders, order products and products, and
 * product lookups, to the DAO, and builds the top-level district list from ToolServer.BaseData.
 * Orders and their products can be inserted separately or together through
 * InsertBillOrderAndProduct, which hands both dictionaries to the DAO in one call. No method here
 * catches exceptions, so DAO failures reach the caller.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// ¶©µ¥Â¼ÈëÄ£¿éµÄ·þÎñ²ã
    /// </summary>
    public class OrderEnterService : IOrderEnterService
    {
        #region IServiceBase Members
        private IOrderEnterDao _orderEnterDao;
        /// <summary>
        /// ¶©µ¥Â¼ÈëÄ£¿éµÄ·þÎñ²ãµÄ¹¹Ôìº¯Êý
        /// </summary>
        /// <param name="orderEnterDao">¶©µ¥Â¼ÈëÄ£¿éµÄ·ÃÎÊ²ã</param>
        public OrderEnterService(IOrderEnterDao orderEnterDao)
        {
            this._orderEnterDao = orderEnterDao;
        }
        #endregion

        #region IOrderEnterService Members

        /// <summary>
        /// ²åÈë¶©µ¥
        /// </summary>
        /// <param name="orderList">¶©µ¥LIST</param>
        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            _orderEnterDao.InsertBillOrder(orderList);
        }

        /// <summary>
        /// ²åÈë¶©µ¥ÖÐµÄÉÌÆ·
        /// </summary>
        /// <param name="orderproductList">¶©µ¥ÉÌÆ·LIST</param>
        public void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList)
        {
            _orderEnterDao.InsertBillOrderProduct(orderproductList);
        }
        
        /// <summary>
        /// »ñÈ¡Ê¡ÁÐ±í
        /// </summary>
        /// <returns>Ê¡ÁÐ±í</returns>
        public IList<Renrafen.CommonUtil.Bean> GetProvince(int sysId)
        {
            // Returns an empty list, never null, when BaseData finds nothing.
            IList<Renrafen.CommonUtil.Bean> valueList = new List<Renrafen.CommonUtil.Bean>();
            Renrafen.CommonUtil.Bean bean = null;
            // Parent id 0 selects the top level of the district tree for the given system id.
            IList<Renrafen.ToolBox.DbEntity.Sys_sysDistrict> list = Renrafen.ToolBox.Tool.ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (list != null)
            {
                foreach (Renrafen.ToolBox.DbEntity.Sys_sysDistrict item in list)
                {
                    bean = new Renrafen.CommonUtil.Bean();
                    bean.Name = item.District;
                    // Value holds the district id as text so it can be parsed and passed back as a
                    // parent id for the next level.
                    bean.Value = item.Id.ToString();

                    valueList.Add(bean);
                }
            }
            return valueList;
        }
        /// <summary>
        /// ´ÓproductÖÐ»ñÈ¡DataTable
        /// </summary>
        public DataTable getDataTableFromProduct()
        {
            return _orderEnterDao.getDataTableFromProduct();
        }


        /// <summary>
        /// ´Óproduct±íÖÐ»ñÈ¡ËùÓÐÉÌÆ·ÐÅÏ¢
        /// </summary>
        public IList<Bill_product> getListFromProduct()
        {
           return _orderEnterDao.getListFromProduct();
        }

        /// <summary>
        /// ²åÈë¶©µ¥ÉÌÆ·
        /// </summary>
        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            // Returns the list the DAO gives back rather than the list passed in.
            return _orderEnterDao.InsertBillProduct(productList);
        }

        /// <summary>
        /// ¸ù¾ÝÉÌÆ·Id£¬²éÑ¯ÉÌÆ·ÐÅÏ¢
        /// </summary>
        /// <param name="id">ÉÌÆ·id</param>
        /// <returns>ÉÌÆ·ÐÅÏ¢</returns>
        public Bill_product getBillProductById(int id)
        {
            return _orderEnterDao.getBillProductById(id);
        }

        public void InsertBillOrderAndProduct(Dictionary<string,Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // Both string-keyed dictionaries are passed unchanged. Matching orders to their
            // product lists happens inside the DAO.
            _orderEnterDao.InsertBillOrderAndProduct(billOrderDic, billProductDic);
        }
        #endregion
    }

   
}
