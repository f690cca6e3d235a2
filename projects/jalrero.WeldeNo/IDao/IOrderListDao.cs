// IOrderListDao: the interface of OrderListDao, which no part of this tool holds; its members are those OrderListDao implements and its callers use.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System;
using ToolServer = Renrafen.ToolBox.Tool.ToolServer;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.DbEntity.ViewEntity;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IDao;

namespace jalrero.WeldeNo.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void DelOrder();
        Bill_order GetOrderByOrderCode(string orderCode);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode,string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        bool SaveOrderDetail(ScanInputOrder siOrder, int num);
        string GetReceiverDistrict(string ReceiverDistrict);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
    }
}
