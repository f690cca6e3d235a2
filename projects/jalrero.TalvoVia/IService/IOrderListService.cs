// IOrderListService: no part of this tool holds it; written after the Amazon tool's IOrderListService (projects/jalrero.AmazonOrderPrint), the tool its files follow.
// IOrderListService: the service interface of OrderListService, written from it and its callers (no part holds it).
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.TalvoVia.DbEntity;
using jalrero.TalvoVia.DbEntity.ViewEntity;
using jalrero.TalvoVia.IDao;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace jalrero.TalvoVia.IService
{
    public interface IOrderListService
    {
        IList<BeanWithImg> GetShop();
        IList<Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        IList<Bill_order> GetOrderByLogisticNo(string logisticNo);
        Bill_order SaveOrderDetail(Bill_order billOrder);
        bool SaveProductShortName(Bill_itemShortName orderProductShrtName, bool isClear);
        void SaveProductDetail(Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle,int unitState);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        void SaveOrder(Bill_order bill_order);
        Bill_order GetBillOrderById(int orderId);
        IList<Bill_order> GetOrdersByState();
        IList<Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        Bill_LogisticsNoCount GetLogisticsNoCountByOrderCode(string orderCode);
        Bill_SplitRecord GetSplitRecord(string orderCode, string waybillCode,string printType);
        void InsertOrUpdate(Bill_SplitRecord record);
        IList<Bill_SplitRecord> GetSplitRecordList(string orderCode, string printType);
        void DelOrder();
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        Bill_order GetOrder(int id);
    }
}
