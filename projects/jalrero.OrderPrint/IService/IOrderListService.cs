// IOrderListService: the service interface of OrderListService, written from it and its callers (no part holds it).
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox;
using System.Collections.Generic;
using System.Data.Common;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System;
using Top.Api.Domain;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.Common.WuliuBill;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.OrderPrint.IService;

namespace jalrero.OrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Renrafen.CommonUtil.Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Renrafen.CommonUtil.Bean> GetProvince(int sysId);
        IList<Renrafen.CommonUtil.Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Renrafen.CommonUtil.Bean> GetAllDistrictByCityId(int sysId, int cityId);
        string GetUserNick(int shopID);
        IList<DeliveryDetails> GetPackageDeliveryInfo(Bill_order order, ref string message);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetOrder(int id);
        Bill_order GetOrderByOrderCode(string orderCode);
        void SaveOrder(Bill_order bill_order);
        Bill_order GetBillOrderById(int orderId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        List<Bean> GetCompanyIds();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        void DelOrder();
        void UpdateOrderStatus();
        void StartCheckThread(object obj);
        Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, bool IsSaveOrder);
        IList<Bill_order> GetSendGoodsOrders(IList<Bill_order> orderList);
        void CreatePrintIndex();
        void CreateLogisticsIndex();
    }
}
