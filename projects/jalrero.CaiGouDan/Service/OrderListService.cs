// OrderListService: the purchase-order list's service that OrderListPresenter takes; no part of this tool holds it, written after the Taobao tool's OrderListService (part 136)
// for this tool's shops (the Tmall supplier shops, system 11, that its download reads) and its OrderListDao.
using System.Collections.Generic;
using System.Linq;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using jalrero.CaiGouDan.IDao;
using jalrero.CaiGouDan.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.CaiGouDan.Service
{
    public class OrderListService : CommonBaseService, IOrderListService, IServiceBase
    {
        private readonly IOrderListDao _dao;

        public OrderListService(IOrderListDao dao)
        {
            _dao = dao;
            RegisterDao((ICommonDaoBase)dao);
        }

        /// <summary>
        /// 删除已删除网店的采购单
        /// </summary>
        public void DelOrder()
        {
            _dao.DelOrder(ToolServer.ShopData.GetShopsBySys(new int[] { 11 }).Select(s => s.Id).ToList());
        }

        /// <summary>
        /// 网店（“全部网店”在首位）
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            IList<BeanWithImg> shopBeans = ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 11 });
            shopBeans.Insert(0, new BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return shopBeans;
        }

        public IList<Sys_shop> GetAllShop()
        {
            return ToolServer.ShopData.GetShops();
        }

        public IList<Bean> GetAllExpressCompany()
        {
            IList<Bean> companies = new List<Bean>();
            IList<Sys_shipCompany> shipCompanyList = ToolServer.BaseData.GetShipCompanyList();
            if (shipCompanyList != null)
            {
                foreach (Sys_shipCompany shipCompany in shipCompanyList)
                {
                    companies.Add(new Bean { Value = shipCompany.Id.ToString(), Name = shipCompany.Name });
                }
            }
            return companies;
        }

        public OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId)
        {
            return _dao.GetOrderDetailInfoByOrderId(orderId);
        }

        public Bill_order SaveOrderDetail(Bill_order billOrder)
        {
            return _dao.SaveOrderDetail(billOrder);
        }

        public void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount)
        {
            _dao.GetBillOrderHistoryCount(ref totalCount, ref monthCount);
        }

        public bool SaveProductShortName(Bill_itemShortName orderProductShrtName)
        {
            return _dao.SaveProductShortName(orderProductShrtName);
        }

        public OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState)
        {
            return _dao.GetOrderListColumnAndData(shopId, orderState, printState, keyWord, orderTimeValue, sortingStyle, unitState);
        }

        /// <summary>
        /// 可合并的采购单：同一网店、同一收货人与地址的等待发货采购单
        /// </summary>
        public OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId)
        {
            OrderGridColumnAndDataEntity entity = _dao.GetOrderListColumnAndData(shopId, (int)OrderStateEnum.WaitForBuyerAccepte, -1, null, -1, 0, 0);
            entity.billOrderList = entity.billOrderList.GroupBy(o => o.Shopid + "|" + o.Receivername + "|" + o.Receiverdistrict + o.Receiverstreetaddress).Where(g => g.Count() > 1).SelectMany(g => g).ToList();
            return entity;
        }

        public IList<Bean> GetProvince(int sysId)
        {
            return Districts(sysId, 0);
        }

        public IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId)
        {
            return Districts(sysId, provinceId);
        }

        public IList<Bean> GetAllDistrictByCityId(int sysId, int cityId)
        {
            return Districts(sysId, cityId);
        }

        private static IList<Bean> Districts(int sysId, int parentId)
        {
            IList<Bean> beans = new List<Bean>();
            IList<Sys_sysDistrict> districts = ToolServer.BaseData.GetDistrictByParentId(sysId, parentId);
            if (districts != null)
            {
                foreach (Sys_sysDistrict district in districts)
                {
                    beans.Add(new Bean { Name = district.District, Value = district.Id.ToString() });
                }
            }
            return beans;
        }

        public IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition)
        {
            return _dao.GetOrderListColumnAndDataByHighCondition(highSearchCondition);
        }

        public IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex)
        {
            return _dao.GetOrdersByPageCondition(printTime, printIndex);
        }

        public IList<Bill_order> GetOrdersByState()
        {
            return _dao.GetOrdersByState();
        }

        public void AbandonOrder(IList<int> codeList)
        {
            _dao.SetIsdelete(codeList, 1);
        }

        public void RecoveryOrder(IList<int> codeList)
        {
            _dao.SetIsdelete(codeList, 0);
        }

        public bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc)
        {
            return _dao.SetLogistiscOrDeliveryPrintState(orderIdList, isPrinted, isLogistisc);
        }

        public void SaveProductDetail(Bill_orderProduct product)
        {
            _dao.SaveProductDetail(product);
        }

        public IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes)
        {
            return _dao.GetOrderListByOrderCodes(orderCodes);
        }

        public Bill_order GetBillOrderById(int orderId)
        {
            return _dao.GetOrderListByIds(new List<int> { orderId }).FirstOrDefault();
        }

        public IList<Bill_order> GetOrderListByIds(IList<int> ids)
        {
            return _dao.GetOrderListByIds(ids);
        }

        public Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode)
        {
            return _dao.GetLogisticsNoCountByOrderCode(orderCode);
        }

        /// <summary>
        /// 物流跟踪：快递查询地址（系统配置 Help/ExpressFollowing）加快递公司编码与运单号，回答为 ok 时取其各步（as the other order tools' services, e.g. part 229）
        /// </summary>
        public IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, out string message)
        {
            message = string.Empty;
            string url = ToolServer.ConfigData.GetSysConfig("AppConfig", "Help", "ExpressFollowing", "http://www.kuaidi100.com/query?type=");
            Sys_shipCompany shipCompany = ToolServer.BaseData.GetShipCompanyById(shipCompanyId);
            if (shipCompany == null || string.IsNullOrEmpty(url))
            {
                return new List<DeliveryDetails>();
            }
            string text;
            using (System.IO.StreamReader reader = new System.IO.StreamReader(System.Net.WebRequest.Create(url + shipCompany.Code + "&postid=" + logistisctNo).GetResponse().GetResponseStream(), System.Text.Encoding.UTF8))
            {
                text = reader.ReadToEnd();
            }
            Newtonsoft.Json.Linq.JObject info = Newtonsoft.Json.Linq.JObject.Parse(text);
            if ((string)info["message"] != "ok")
            {
                return new List<DeliveryDetails>();
            }
            message = "ok";
            return info["data"].Select(d => new DeliveryDetails { time = (string)d["time"], context = (string)d["context"], ftime = (string)d["ftime"] }).ToList();
        }
    }
}
