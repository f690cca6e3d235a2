// IOrderListDao: written from its implementer OrderListDao.cs (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.OrderSaleCount.DbEntity.ViewEntity;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;

namespace jalrero.OrderSaleCount.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductCost(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int sortingStyle);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void DelOrder();
        IList<Bill_order> GetOrderByTimeAndState(string startTime, string endTime,int shopid);
        IList<Bill_order> GetSaleOrders(string startTime, string endTime, int shopid);
    }
}
