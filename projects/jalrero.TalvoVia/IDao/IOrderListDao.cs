// IOrderListDao: no part of this tool holds it; written after the Amazon tool's IOrderListDao (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IOrderListDao: the dao interface of OrderListDao, written from it and its callers (no part holds it).
using System;
using System.Collections.Generic;
using System.Text;
using Renrafen.CommonUtil;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;
using jalrero.DbEntity;
using System.Data;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool;
using jalrero.TalvoVia.Common;

namespace jalrero.TalvoVia.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName, bool isClear);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId,int orderState,int printState,string keyWord,int orderTimeValue,int sortingStyle, int unitState);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order GetOrder(int id);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord record);
        IList<Jalrero.OrderCommon.Common.DbEntity.Bill_SplitRecord> GetSplitRecordList(string orderCode,string printType);
    }
}
