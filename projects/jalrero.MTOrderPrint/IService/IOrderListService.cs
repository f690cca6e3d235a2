// IOrderListService: written from its implementer (OrderListService.cs): its public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Newtonsoft.Json;
using RALVENIX.request;
using RALVENIX.response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.MTOrderPrint.DbEntity.ViewEntity;
using jalrero.MTOrderPrint.DbEntity;
using jalrero.MTOrderPrint.IDao;
using jalrero.MTOrderPrint.IService;

namespace jalrero.MTOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Renrafen.CommonUtil.BeanWithImg> GetShop();
        IList<Renrafen.ToolBox.DbEntity.Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        jalrero.MTOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        jalrero.MTOrderPrint.DbEntity.Bill_order SaveOrderDetail(jalrero.MTOrderPrint.DbEntity.Bill_order billOrder);
        IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(jalrero.MTOrderPrint.DbEntity.Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(jalrero.MTOrderPrint.DbEntity.Bill_orderProduct product);
        jalrero.MTOrderPrint.DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum, int unite, int shipCompnayId);
        IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<jalrero.MTOrderPrint.DbEntity.Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
        jalrero.MTOrderPrint.DbEntity.Bill_order GetOrder(int id);
        void SaveOrder(jalrero.MTOrderPrint.DbEntity.Bill_order bill_order);
        IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrdersByState();
        IList<jalrero.MTOrderPrint.DbEntity.Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int unite, int shipCompnayId);
        Bill_order GetBillOrderById(int orderId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder();
        IList<string> GetNoDeliveryOrder();
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        void GetOrderStatus(IList<Bill_order> orderList);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void UpdateBillOrder(IList<Bill_order> orderList);
        bool OnCheckOrderStatus(IList<Bill_order> orderList);
        IList<string> GetWaiDeliveryOrders();
        void UpdateOrderStatus();
        void StartCheckThread(object obj);
        void DelOrder();
        Dictionary<int, List<string>> GetDeliveryOrdersExpressMessage();
        IList<string> GetDeliveryOrdersExpressCheck();
        IList<string> GetAfterSaleOrdersCode();
        List<Bean> GetCompanyIds();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        IList<Renrafen.CommonUtil.BeanWithImg> GetShopNew();
        Bill_JDWaybill GetWaybillCode(string orderCode);
        void InsertOrUpdate(Bill_JDWaybill jdWaybill);
        void DeleteCount(string time);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        void DeleteSplitRecordAll();
        bool GetPddUsCaiNiao();
    }
}
