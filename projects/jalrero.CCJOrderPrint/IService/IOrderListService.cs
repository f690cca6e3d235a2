// IOrderListService: the interface of OrderListService (part 022), written from it with its public members (no part of this tool holds it).
using System.Collections.Generic;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.IDao;
using jalrero.CCJOrderPrint.IService;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Net;
using System.IO;
using System.Collections;
using Renrafen.ToolBox.Tool;
using Newtonsoft.Json;

namespace jalrero.CCJOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition( OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        Bill_order GetBillOrderById(int orderId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount);
        void DelOrder();
    }
}
