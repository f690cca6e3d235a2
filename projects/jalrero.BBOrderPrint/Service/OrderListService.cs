// OrderListService.cs: this tool's copy of the Kuaishou tool's file of the same name (part 109), for the Beibei tool (no part of this tool holds it).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.BBOrderPrint.IDao;
using jalrero.BBOrderPrint.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.IService;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using Newtonsoft.Json;
using System.Net;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo;

namespace jalrero.BBOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <returns></returns>
        public IList<BeanWithImg> GetShop()
        {
            var beanShops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            // A "全部网店" entry with value "0" is placed first so the list offers an all-shops
            // choice.
            beanShops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return beanShops;
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <returns></returns>
        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        /// <summary>
        /// 获取快递公司
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetAllExpressCompany()
        {
            IList<Sys_shipCompany> companyList = ToolServer.BaseData.GetShipCompanyList();
            IList<Bean> list = new List<Bean>();
            if (companyList != null)
            {
                Bean bean = null;
                foreach (var item in companyList)
                {
                    bean = new Bean();
                    bean.Value = item.Id.ToString();
                    bean.Name = item.Name;
                    list.Add(bean);
                }
            }
            return list;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        /// <summary>
        /// 保存订单详细
        /// </summary>
        /// <param name="billorder">订单</param>
        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        /// <summary>
        /// 通过物流单号查询订单数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        /// <summary>
        /// 保存订单商品简称
        /// </summary>
        /// <param name="orderProductShrtName"></param>
        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        /// <summary>
        /// 保存订单商品
        /// </summary>
        /// <param name="product"></param>
        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        /// <summary>
        /// 通过高级查询条件获取列表数据
        /// </summary>
        /// <param name="highSearchCondition">高级查询条件</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        /// <summary>
        /// 作废订单
        /// </summary>
        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        /// <summary>
        /// 恢复订单
        /// </summary>
        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        /// <summary>
        /// 获取省份
        /// </summary>
        public IList<Bean> GetProvince(int sysId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            // Parent id 0 yields the top-level districts, which are treated as provinces.
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, 0);
            if (districtList != null)
            {
                foreach (var item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        /// <summary>
        /// 通过省份Id获取城市
        /// </summary>
        /// <param name="provinceId">省份Id</param>
        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, provinceId);
            if (districtList != null)
            {
                foreach (var item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        /// <summary>
        /// 通过城市Id获取区域
        /// </summary>
        /// <param name="cityId">城市Id</param>
        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            IList<Bean> list = new List<Bean>();
            Bean bean = null;
            IList<Sys_sysDistrict> districtList = ToolServer.BaseData.GetDistrictByParentId(sysId, cityId);
            if (districtList != null)
            {
                foreach (var item in districtList)
                {
                    bean = new Bean();
                    bean.Name = item.District;
                    bean.Value = item.Id.ToString();
                    list.Add(bean);
                }
            }
            return list;
        }

        /// <summary>
        /// 通过OrderCodes批量获取订单
        /// </summary>
        /// <param name="orderCodes"></param>
        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        /// <summary>
        /// 批量设置订单物流/发货单的打印状态
        /// </summary>
        /// <param name="orderIdList"></param>
        /// <returns></returns>
        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        public Bill_order GetOrder(int id)
        {
            return _dao.GetOrder(id);
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="bill_order"></param>
        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        /// <summary>
        /// 获取拆分出未上传单据单据
        /// </summary>
        /// <returns></returns>
        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetBillOrderById(orderId);
        }

        /// <summary>
        /// 获取拆分单据集合
        /// </summary>
        /// <param name="shopId">网店Id</param>
        /// <returns></returns>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        /// <summary>
        /// 获取待上传订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        /// <summary>
        /// 获取指定条件订单
        /// </summary>
        /// <param name="printTime">最后打印时间</param>
        /// <param name="printIndex">最后打印标识</param>
        /// <returns></returns>
        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        /// <summary>
        /// 获取历史订单数量
        /// </summary>
        /// <param name="totalCount">总数量</param>
        /// <param name="monthCount">月份数量</param>
        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        /// <summary>
        /// 获取订单列表查询结果的总页数
        /// </summary>
        /// <param name="searchCondition">订单列表查询条件</param>
        /// <param name="orderCount">订单数量</param>
        /// <returns></returns>
        public int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount)
        {
            return _dao.GetTotalPageCount(orderListSearchCondition, out orderCount);
        }

        /// <summary>
        /// 删除订单(为测试脚本兼容)
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

    }
}
