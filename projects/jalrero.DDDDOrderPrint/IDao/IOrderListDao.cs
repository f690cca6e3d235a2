// IOrderListDao: the interface of OrderListDao, written from it and its callers (no part holds it).
using jalrero.DDDDOrderPrint.Common;
using jalrero.DDDDOrderPrint.DbEntity;
using jalrero.DDDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDDDOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using OBLALIA.Request;
using OBLALIA.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace jalrero.DDDDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName);
        IList<KmsSearchText> KmsSearchBatch(string keyword, int shopid);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        int GetTotalPageCountByHighCondition(OrderListHighSearchConditionEntity highSearchCondition, out int orderCount);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
        IList<string> GetNoDeliveryOrder();
        Dictionary<int, IList<Bill_order>> GetNoActualDeliveryOrder();
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void UpdateBillOrder(IList<Bill_order> orderList);
        void UpdateBillOrderStatus(IList<Bill_order> orderList);
        void UpdateBillOrderStatusByOrderCode(IList<string> orderCodeList);
        IDictionary<int, IList<string>> GetWaiDeliveryOrders();
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        Bill_order GetBillOrderById(int orderId);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        void DeleteSplitRecordAll();
        Bill_RefundOrder GetRefundOrder(string ordercode);
        void InsertRefundOrder(Bill_RefundOrder refundOrder);
        IList<Bill_order> GetPromiseList(int pageindex, int pagesize);
        void updatePromise(IList<Bill_order> list);
        void updatePromiseToSql(List<string> sqls);
        void ExecuteToSql(string sql);
    }
}
