// IOrderListDao: the dao interface of OrderListDao, written from it (no part holds it).
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System;
using jalrero.DYDDOrderPrint.Common;
using jalrero.DYDDOrderPrint.Dao;
using jalrero.DYDDOrderPrint.DbEntity.ViewEntity;
using jalrero.DYDDOrderPrint.DbEntity;
using jalrero.DYDDOrderPrint.IDao;
using jalrero.DYDDOrderPrint.IDao;

namespace jalrero.DYDDOrderPrint.IDao
{
    public interface IOrderListDao
    {
        ShipSortingDao Dao { get; }
        jalrero.DYDDOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        void SaveListOrderDetail(IList<Bill_order> list);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        Bill_order GetOrderByOrdercode(string orderCode);
        Bill_order GetOrderByOrder(string orderCode, string IsTrade);
        bill_RefundMsg GetRefundMsgListByCode(string orderCode);
        bill_RefundMsg GetRefundMsgListByCode(string orderCode, string Type);
        void UpdataRefundMsg(bill_RefundMsg msg);
        void UpdataBillOrder(Bill_order order);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetBillOrderById(int orderId);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        bool SetDeliveryState(IList<int> Arr, bool IsDelivery);
        IDictionary<int, IList<string>> GetWaiDeliveryOrders();
        IList<Bill_order> GetOrderList(int page, ref int totalCount, bool isCheck);
        IList<Bill_orderProduct> GetOrderProduct(string OrderCode);
        void SavelogisticsBySql(List<string> sqls);
        void TransactionExecuteNonQuery(List<string> sqls);
        void TransactionExecuteNonQuery(List<string> sqls, bool IsTransaction);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetCompanyIds();
        void AddRefundMsgList<T>(IList<T> Arr) where T : BaseEntity;
        bool IsHanZi(string value);
        string SearchIndex(DataTable dtShopId, string text, string type);
        // the factory order list's (OrderListDao.Factory.cs)
        System.Data.DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        IList<Bill_MallMaskShop> GetMallMaskShop();
        Bill_order GetOrderByCode(string orderCode);
    }
}
