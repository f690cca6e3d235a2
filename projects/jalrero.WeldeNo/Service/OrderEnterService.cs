/*
 * Supports order entry: it writes orders and their lines, maintains the product catalogue
 * (Bill_product), and builds the province list for address pickers. Nearly every method hands its
 * arguments to IOrderEnterDao and returns the DAO's result. GetProvince is the exception: it turns
 * ToolServer district records into Name/Value beans here. InsertBillOrderAndProduct takes orders
 * and lines as two string-keyed dictionaries and leaves it to the DAO to match them.
 */
using System.Collections.Generic;
using jalrero.WeldeNo.IService;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.WeldeNo.DbEntity.ViewEntity;
namespace jalrero.WeldeNo.Service
{
    public class OrderEnterService : IOrderEnterService, IServiceBase
    {
        private IOrderEnterDao _orderEnterDao;
        public OrderEnterService(IOrderEnterDao orderEnterDao)
        {
            this._orderEnterDao = orderEnterDao;
        }
        /// <summary>
        /// 添加订单表
        /// </summary>
        /// <param name="orderList">订单表List</param>
        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            // The whole list goes to the DAO in one call; no per-order checks or empty-list
            // handling happen here.
            _orderEnterDao.InsertBillOrder(orderList);

        }
        /// <summary>
        /// 添加明细表
        /// </summary>
        /// <param name="orderproductList">订单明细List</param>
        public void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList)
        {
            // The service method is named InsertBillOrderProductList but calls the DAO's
            // InsertBillOrderProduct; the entire list is passed in a single call.
            _orderEnterDao.InsertBillOrderProduct(orderproductList);

        }
        /// <summary>
        /// 获取省
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProvince(int sysId)
        {
            // When ToolServer yields no districts, the method returns an empty list rather than
            // null, so callers can bind the result directly.
            IList<Bean> beanList = new List<Bean>();
            Bean bean = null;
            // Parent id 0 is the level this method reports as provinces. OrderListService passes a
            // province or city id in the same position to get the next level down.
            IList<Sys_sysDistrict> lstDistrict = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);

            if (lstDistrict != null)
            {
                foreach (Sys_sysDistrict dis in lstDistrict)
                {
                    bean = new Bean();
                    bean.Name = dis.District;
                    // Value holds the district id as text (id 11 becomes "11"), so the bean can
                    // feed a drop-down whose values are strings.
                    bean.Value = dis.Id.ToString();
                    beanList.Add(bean);
                }
            }
            return beanList;
        } 
        /// <summary>
        /// 获取唯一Code表的DataTable
        /// </summary>
        /// <param name="code">code</param>
        /// <returns>DataTable</returns>
        public DataTable getDataTableFromProduct(string code)
        {
            return _orderEnterDao.getDataTableFromProduct(code);

        } 
        /// <summary>
        /// 获取编号唯一Id表的DataTable
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable getDataTableFromProductById(IList<int> id)
        {
            return _orderEnterDao.getDataTableFromProductById(id);

        } 
        /// <summary>
        /// 获取Id表的List
        /// </summary>
        /// <returns>List</returns>
        public IList<Bill_product> getListFromProduct()
        {
            return _orderEnterDao.getListFromProduct();

        } 
        /// <summary>
        /// 插入明细表
        /// </summary>
        /// <param name="productList">明细List</param>
        /// <returns>返回新增List</returns>
        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            // The DAO's returned list becomes the result; whether it holds the same objects as
            // productList is up to the DAO.
            return _orderEnterDao.InsertBillProduct(productList);
        } 
        /// <summary>
        /// 根据Id查询商品明细
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>Bill_product</returns>
        public Bill_product getBillProductById(int id)
        {

            return _orderEnterDao.getBillProductById(id);
        } 
        /// <summary>
        /// 插入订单和明细表
        /// </summary>
        /// <param name="billOrderDic">订单表</param>
        /// <param name="billProductDic">明细表</param>
        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // Both dictionaries go to the DAO together in one call, so pairing each order with its
            // lines by key is done there.
            _orderEnterDao.InsertBillOrderAndProduct(billOrderDic, billProductDic);
        } 
        /// <summary>
        /// 删除商品
        /// </summary>
        /// <param name="productName">商品名字</param>
        public void DeleteBillProduct(string productName)
        {
            // Deletion is keyed by product name rather than id; the DAO decides which rows match
            // that name.
            _orderEnterDao.DeleteBillProduct(productName);
        }
        /// <summary>
        /// 更新订单向上搜索
        /// </summary>
        /// <returns>True成功，false失败</returns>
        public bool ResetFieldUpOn()
        {
          return  _orderEnterDao.ResetFieldUpOn();
        }
        /// <summary>
        /// 获取商品库下拉框
        /// </summary>
        /// <returns>下拉框</returns>
        public IList<Bean> GetProduct()
        {
            return _orderEnterDao.GetProduct();
        }
        /// <summary>
        /// 编辑商品明细信息
        /// </summary>
        /// <param name="id">商品编号</param>
        /// <param name="fieldName">编辑名称</param>
        /// <param name="editValue">编辑值</param>
        public void UpdateBillProduct(string id, string fieldName, string editValue)
        {
            // The id, field name and new value are all strings. Mapping fieldName to a column and
            // converting editValue both happen in the DAO.
            _orderEnterDao.UpdateBillProduct(id, fieldName, editValue);
        }
    }
}
