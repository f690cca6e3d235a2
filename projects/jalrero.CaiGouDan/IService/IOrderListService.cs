// IOrderListService: the service of the purchase-order list that OrderListPresenter takes; no part of this tool holds it or an implementer, written from OrderListPresenter's calls (the Taobao tool's copy, part 136, has the same members).
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using jalrero.CaiGouDan.DbEntity;
using jalrero.CaiGouDan.DbEntity.ViewEntity;

namespace jalrero.CaiGouDan.IService
{
    public interface IOrderListService
    {
        void DelOrder();
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrdersByState();
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void SaveProductDetail(Bill_orderProduct product);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        Bill_order GetBillOrderById(int orderId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, out string message);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
    }
}
