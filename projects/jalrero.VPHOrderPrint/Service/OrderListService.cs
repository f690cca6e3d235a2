// OrderListService: the order list's service (no part of this tool holds it), written after the Kuaishou tool's (part 109) over this tool's
// OrderListDao, with the members this tool's presenters call: the Vipshop shops, couriers and districts of the shell, the orders of the list,
// their detail, print state, abandon/restore, the split-print records, and the express tracking (kuaidi100 query address of the settings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.VPHOrderPrint.Common;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.DbEntity.ViewEntity;
using jalrero.VPHOrderPrint.IDao;
using jalrero.VPHOrderPrint.IService;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.VPHOrderPrint.Service
{
    public class OrderListService : IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 唯品会网店（首项“全部网店”，值 0）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> beanShops = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { SysHelper.CurrSysId });
            beanShops.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return beanShops;
        }

        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        public IList<Bean> GetAllExpressCompany()
        {
            IList<Bean> list = new List<Bean>();
            foreach (Sys_shipCompany item in ToolServer.BaseData.GetShipCompanyList() ?? new List<Sys_shipCompany>())
            {
                list.Add(new Bean(item.Name, item.Id.ToString()));
            }
            return list;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        public void SaveOrder(Bill_order bill_order)
        {
            _dao.SaveOrder(bill_order);
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition)
        {
            return _dao.GetOrderListColumnAndData(orderListSearchCondition);
        }

        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            return _dao.GetUniteBillorderList(shopId);
        }

        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public IList<Bill_order> GetOrderByLogisticNo(string logisticNo)
        {
            return _dao.GetOrderByLogisticNo(logisticNo);
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode)
        {
            return _dao.GetOrderProductListByOrderCode(orderCode);
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _dao.AbandonOrder(codeList);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.RecoveryOrder(codeList);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        /// <summary>
        /// 删除已删除网店的订单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder();
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        public Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType)
        {
            return _dao.GetSplitRecord(orderCode, waybillCode, printType);
        }

        public void InsertOrUpdate(Bill_SplitRecord record)
        {
            _dao.InsertOrUpdate(record);
        }

        /// <summary>
        /// 省份（所在地区的顶级）
        /// </summary>
        public IList<Bean> GetProvince(int sysId)
        {
            return GetDistricts(sysId, 0);
        }

        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            return GetDistricts(sysId, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            return GetDistricts(sysId, cityId);
        }

        private static IList<Bean> GetDistricts(int sysId, int parentId)
        {
            IList<Bean> list = new List<Bean>();
            foreach (Sys_sysDistrict item in ToolServer.BaseData.GetDistrictByParentId(sysId, parentId) ?? new List<Sys_sysDistrict>())
            {
                list.Add(new Bean(item.District, item.Id.ToString()));
            }
            return list;
        }

        /// <summary>
        /// 物流跟踪：设置中的查询地址（kuaidi100）加快递公司编码与运单号；message 为 ok 时才有跟踪记录
        /// </summary>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message)
        {
            IList<DeliveryDetails> deliveryDetailsList = new List<DeliveryDetails>();
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return deliveryDetailsList;
            }
            url += shipCompany.Code + "&postid=" + logistisctNo;
            string resultStr;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    resultStr = streamReader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                Log.WriteLog(ex);
                return deliveryDetailsList;
            }
            PackageDeliveryInfo packageDeliveryInfo = JsonConvert.DeserializeObject<PackageDeliveryInfo>(resultStr);
            if (packageDeliveryInfo != null && packageDeliveryInfo.message == "ok")
            {
                message = packageDeliveryInfo.message;
                foreach (object item in packageDeliveryInfo.data)
                {
                    DeliveryDetails dd = JsonConvert.DeserializeObject<DeliveryDetails>(item.ToString());
                    deliveryDetailsList.Add(new DeliveryDetails { time = dd.time, context = dd.context, ftime = dd.ftime });
                }
            }
            return deliveryDetailsList;
        }
    }
}
