// IOrderListService: the service interface of OrderListService, written from it (no part holds it).
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.DOUYINOrderPrint.Common;
using jalrero.DOUYINOrderPrint.DbEntity.ViewEntity;
using jalrero.DOUYINOrderPrint.DbEntity;
using jalrero.DOUYINOrderPrint.IDao;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.Service;
using jalrero.DOUYINOrderPrint.IService;

namespace jalrero.DOUYINOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList, out IList<Bill_order> calcalOrderList);
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrderListDetail(IList<Bill_order> list);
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
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        void DelOrder();
        bool SetDeliveryState(IList<int> Arr, bool IsDelivery);
        Dictionary<int, IList<string>> GetOrdersList();
        void GetOrderState(object obj);
        JALDATRO.Response.NewOrderDetailResponse RepeatCallInterface(string ordercode, int shopId);
        IList<string> GetDeliveryOrdersExpressCheck();
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
        void SavelogisticsBySql(List<string> sqls);
        void TransactionExecuteNonQuery(List<string> sqls);
        void CreatePrintIndex();
        void CreateLogisticsIndex();
        DataTable GetDistrictIdAndCompanyId();
        List<Bean> GetCompanyIds();
        Bill_order GetOrderByOrdercode(string ordercode);
        void CheckAddress(ref IList<Bill_order> list, bool AutoUpdataOrder,out IList<Bill_order> dichangeorder, out int ChangeCount,out string ChangeOrdercode);
        void Polling_Refund(string shopid,string StartTime,out int RefundCount);
        void TradeAddress(int id,string appkey, string StartTime,out int AddreessAutoCount,out int AddreessAppliedCount);
        void Polling_Cancal(string shopid, string StartTime, out int CancalCount);
        string FilteStr(string value);
        IList<IList<T>> SplitList<T>(IList<T> list, int num);
        IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize);
        jalrero.DOUYINOrderPrint.Service.OrderListService.ChangeAddress SerializeAddress(string Receiver, string Name, string Tel);
        bool UpdateReceiverMsg(ref Bill_order order, string newReceivername, string newReceivermobile, string newReceiverstreetaddress, ref string errorMsg);
        void UpdateMismatchEncryptOrder(IList<Bill_order> billOrderList, Dictionary<string, int> noMatchEncryptOrderCodes);
    }
}
