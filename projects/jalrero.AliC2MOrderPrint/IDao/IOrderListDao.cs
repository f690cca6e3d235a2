// IOrderListDao: written from its implementer OrderListDao (its public members).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jalrero.AliC2MOrderPrint.DbEntity.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;

namespace jalrero.AliC2MOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity searchEntity);
        int GetTotalPageCount(OrderListSearchConditionEntity searchEntity, out int orderCount);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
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
        System.Data.DataTable GetDistrictIdAndCompanyId();
        System.Data.DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId,string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        string GetOrdeerCode(IList<Bill_order> orderlist, string Query);
        bool IsHanZi(string value);
    }
}
