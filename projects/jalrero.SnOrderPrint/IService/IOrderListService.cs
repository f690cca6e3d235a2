// IOrderListService: the interface of OrderListService (projects/jalrero.SnOrderPrint/Service/OrderListService.cs), written from that implementer; no part holds it.
using Jalrero.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Distribution.FilterRuleModel;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Enums;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System;
using jalrero.SnOrderPrint.Common;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IService;

namespace jalrero.SnOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Renrafen.CommonUtil.BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord , int orderTimeValue, int sortingStyle, int unitState, int pageNum, int shipCompnayId, int unite);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(DbEntity.ViewEntity.OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DbEntity.DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        Bill_order GetBillOrderById(int orderId);
        DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        DbEntity.Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        List<Bean> GetCompanyIds();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord , int orderTimeValue, int sortingStyle, int unitState, out int orderCount, int shipCompnayId, int unite);
        void DelOrder();
        IList<Bill_orderProduct> GetProductCodeByOrderId(int billId);
        Dictionary<int, Bill_deliveryAddress> GetDeliveryInfoById();
        Bill_deliveryAddress GetDeliveryInfoByShopId(int shopId);
        IList<string> CheckOrderState(Dictionary<int, IList<string>> Orders);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
    }
}
