// IOrderListService: the service interface of OrderListService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.DzmdInfo;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.BBOrderPrint.Common;
using jalrero.BBOrderPrint.DbEntity.ViewEntity;
using jalrero.BBOrderPrint.DbEntity;
using jalrero.BBOrderPrint.IDao;

namespace jalrero.BBOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        Bill_order GetBillOrderById(int orderId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        
        void DelOrder();

    }
}
