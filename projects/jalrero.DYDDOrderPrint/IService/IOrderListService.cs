// IOrderListService: the interface of OrderListService, written from its implementer (its public members).
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IService;
using jalrero.DYDDOrderPrint.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.Common;
using System.Threading;
using System.Text;
using System.Net;
using System.Data;
using System.IO;
using Jalrero.OrderCommon.DzmdInfo;
using ELVIVEL.Response;
using ELVIVEL.Request;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using ELVIVEL;
using jalrero.DYDDOrderPrint.Common.OrderDecryption.Common;
using jalrero.DYDDOrderPrint.Common.OrderDecryption;
using jalrero.DYDDOrderPrint.Common.OrderEncryption.Request.OrderEncryption;
using jalrero.DYDDOrderPrint.Common.OrderEncryption.Response;
using jalrero.DYDDOrderPrint.Common.OrderEncryption;
using Jalrero.OrderCommon.Common;

namespace jalrero.DYDDOrderPrint.IService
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
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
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
        DYDDOrderPrint.DbEntity.ViewEntity.OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        Dictionary<int, IList<string>> GetOrdersList();
        void GetOrderState(object obj);
        OrderBatchGetStatusResponse RepeatCallInterface(string ordercode, int shopId);
        IList<string> GetDeliveryOrdersExpressCheck();
        void DelOrder();
        bool SetDeliveryState(IList<int> Arr, bool IsDelivery);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
        void SavelogisticsBySql(List<string> sqls);
        void TransactionExecuteNonQuery(List<string> sqls);
        void CreatePrintIndex();
        void CreateLogisticsIndex();
        List<Bean> GetCompanyIds();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        IList<Bill_MallMaskShop> GetMallMaskShop();
        bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg);
        IList<Bill_order> GetNotAllowOrders(IList<Bill_order> orderList, bool FilterReturn, bool FilterBack);
    }
}
