// IOrderListDao: the dao interface of OrderListDao, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity.ViewEntity;
using jalrero.CCJOrderPrint.DbEntity;

namespace jalrero.CCJOrderPrint.IDao
{
    public interface IOrderListDao
    {
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        void SaveOrder(Bill_order bill_order);
        void SaveProductDetail(Bill_orderProduct product);
        bool SaveProductShortName(Bill_itemShortName orderProductShortName);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, int pageNum);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        int GetTotalPageCount(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle, int unitState, out int orderCount);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        
        Bill_order GetOrder(int id);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetBillOrderById(int orderId);
        void GetBillOrderHistoryCount(ref int totalCount,ref int monthCount);
        void DelOrder();
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);

    }
}
