// IOrderListService: the order list service that OrderListPresenter takes, written from its calls; no part of this tool holds it or its implementer.
using System.Collections.Generic;
using System.Data;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace jalrero.JdOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record);
        IList<Bean> GetAllExpressCompany();
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        List<Bean> GetCompanyIds();
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<Bill_order> GetLockedOrders(IList<Bill_order> orderList);
        void CreatePrintIndex();
        void CreateLogisticsIndex();
        void DelOrder();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order billOrder);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isClear);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity searchCondition, out int orderCount);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrdersByState();
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc, bool isInvoice);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        Bill_order GetBillOrderById(int orderId);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_orderProduct> GetProductByOrderCode(string orderCode);
        string GetDesenMobile(string mobile, int shopId);
        void ExecuteBillOrderBySql(string sql);
    }
}
