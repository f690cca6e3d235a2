// IOrderListService: written from its implementer OrderListService (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using jalrero.AliC2MOrderPrint.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Data;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.Common;
using Renrafen.ToolBox.DbEntity;
using Ixvonex.Api.Request;
using System.Windows.Forms;
using Ixvonex.Api;
using System.Threading;
using Renrafen.ApiClient;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo;
using Ixvonex.Api.Response;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using DalreTro.Response.C2M;
using DalreTro.Request.C2M;

namespace jalrero.AliC2MOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Renrafen.ToolBox.DbEntity.Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList,bool isPrinted,bool isLogistisc);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        List<Bean> GetCompanyIds();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record);
        void DelOrder();
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        void CreatePrintIndex();
        void CreateLogisticsIndex();
        bool GetOrderListDecrypt(Bill_order order, ref string ErrorMsg);
    
    
    
    
    }
}
