// IOrderListDao: the dao interface that OrderListService takes, with the members it calls, in the form it calls them (no part holds it, nor its implementer).
using jalrero.SelveFenOrderPrint.Common;
using jalrero.SelveFenOrderPrint.DbEntity;
using jalrero.SelveFenOrderPrint.DbEntity.ViewEntity;
using jalrero.SelveFenOrderPrint.IDao;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace jalrero.SelveFenOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName, bool isClear);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int orderType, int pageNum, int shipCompanyId, int unite);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int isWeiOrder, out int orderCount, int shipCompanyId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        Bill_order GetBillOrderById(int orderId);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode, string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
    }
}
