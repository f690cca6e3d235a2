/*
 * Provides the order-entry operations over IOrderEnterDao. Every public method except GetProvince
 * passes its arguments straight to the matching DAO method and returns the DAO's result unchanged,
 * so any validation, transactions or persistence rules belong to the DAO. GetProvince reads
 * district data through ToolServer.BaseData instead and turns it into name/value Bean pairs. The
 * only state is the DAO given to the constructor.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using System.Collections;
using System.Data;
using jalrero.OrderSaleQuery.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.OrderSaleQuery.Service
{
    public class OrderEnterService : IOrderEnterService
    {
        /// <summary>
        /// Assigned only in the constructor and used by every data method, so an instance works
        /// against a single DAO for its whole life.
        /// </summary>
        private IOrderEnterDao _orderEnterDao;

        public OrderEnterService(IOrderEnterDao orderEnterDao)
        {
            _orderEnterDao = orderEnterDao;
        }

        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            _orderEnterDao.InsertBillOrder(orderList);
        }

        /// <summary>
        /// 添加订单商品信息
        /// </summary>
        /// <param name="orderproductList"></param>
        public void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList)
        {
            _orderEnterDao.InsertBillOrderProduct(orderproductList);
        }

        #region 获取地区
        /// <summary>
        /// 获取地区信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // The result is always a list, never null: it is empty when the lookup returns null or
            // nothing, so callers can bind it without checking.
            IList<Bean> list = new List<Bean>();

            Bean bean = null;

            // Each district becomes one Bean whose Name is the district text and whose Value is
            // its Id as a string; for example, a district with Id 11 gives Value "11".
            IList<Sys_sysDistrict> listprovince = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (listprovince != null)
            {
                foreach (Sys_sysDistrict entity in listprovince)
                {
                    bean = new Bean();
                    bean.Name = entity.District;
                    bean.Value = entity.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }
        #endregion

        /// <summary>
        /// 获取DataTable
        /// </summary>
        /// <returns></returns>
        public DataTable getDataTableFromProduct()
        {
            return _orderEnterDao.getDataTableFromProduct();
        }

        public IList<Bill_product> getListFromProduct()
        {
            return _orderEnterDao.getListFromProduct();
        }

        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            return _orderEnterDao.InsertBillProduct(productList);
        }

        public Bill_product getBillProductById(int id)
        {
            return _orderEnterDao.getBillProductById(id);
        }

        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // Both dictionaries are passed on as they are, and any pairing of order entries with
            // product entries by key is left to the DAO.
            _orderEnterDao.InsertBillOrderAndProduct(billOrderDic, billProductDic);
        }
    }
}
