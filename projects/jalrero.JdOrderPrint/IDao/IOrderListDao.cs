// IOrderListDao: written from its implementer (OrderListDao.cs), the members it offers publicly.
using BeltaRel.request.order;
using BeltaRel.response.order;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity.ViewEntity;
using jalrero.JdOrderPrint.DbEntity;

namespace jalrero.JdOrderPrint.IDao
{
    public interface IOrderListDao
    {
        jalrero.JdOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        jalrero.JdOrderPrint.DbEntity.Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName, bool isClear);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc, bool isInvoice);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        jalrero.JdOrderPrint.DbEntity.Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order GetOrder(int id);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        void UpdateOrderState(int state, string ordercode);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId,string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode,string waybillCode,string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        void ExecuteBillOrderBySql(string sql);
        IList<Bill_orderProduct> GetProductByOrderCode(string OrderCode);
        bool IsHanZi(string value);
        string GetDesenMobile(string mobile, int shopId);
    }
}
