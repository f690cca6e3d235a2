// IOrderListDao: the interface of the order query tool's OrderListDao (no part holds it), written from its implementer's public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;

namespace jalrero.OrderSaleQuery.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetLogistiscOrDeliveryPrintState(int sysId, IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void DelOrder();
        IList<Bill_order> GetOrderList(int sysId, int shopId, string nicker, string name, string orderCode, string logicNo, string telPhone);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(IList<Bill_order> orderList);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int sysId, int orderId);
        IList<Bill_order> GetOrderByLogisticNo(int sysId, string logisticNo);
        bool SaveProductShortName(int sysId, Bill_itemShortName orderProductShortName);
        void SaveProductDetail(int sysId, Bill_orderProduct product);
        Bill_order SaveOrderDetail(int sysId, Bill_order billOrder);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(int sysId, string orderCode);
        IList<Bill_order> GetOrderListByOrderCodes(int sysId, IList<string> orderCodes);
        Bill_order GetOrderBy(int sysId, int orderId);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
    }
}
