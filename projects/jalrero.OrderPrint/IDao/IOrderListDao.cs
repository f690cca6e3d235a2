// IOrderListDao: the dao interface of OrderListDao, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;
using System;
using Top.Api.Request;
using Top.Api.Response;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity.ViewEntity;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using jalrero.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        bool SaveProductSkuShortName(Bill_skuShortName orderProductShortName);
        void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string Weight);
        bool IsHanZi(string value);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        int GetTotalPageCount(OrderListSearchConditionEntity searchCondition, out int orderCount);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Bill_order GetOrderByOrderCode(string orderCode);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetBillOrderById(int orderId);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        IDictionary<int, IList<string>> GetUpdateStateOrders();
        void UpdateBillOrderStatusByOrderCode(string orderCode, int state);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
    }
}
