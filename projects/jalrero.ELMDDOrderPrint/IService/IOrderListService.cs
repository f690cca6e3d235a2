// IOrderListService: written from its implementer (OrderListService.cs): its public members.
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System;
using jalrero.ELMDDOrderPrint.DbEntity.ViewEntity;
using jalrero.ELMDDOrderPrint.DbEntity;
using jalrero.ELMDDOrderPrint.IDao;
using jalrero.ELMDDOrderPrint.IService;

namespace jalrero.ELMDDOrderPrint.IService
{
    public interface IOrderListService
    {
        IList<Renrafen.CommonUtil.BeanWithImg> GetShop();
        IList<Renrafen.ToolBox.DbEntity.Sys_shop> GetAllShop();
        IList<Bean> GetAllExpressCompany();
        jalrero.ELMDDOrderPrint.DbEntity.ViewEntity.OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int orderId);
        jalrero.ELMDDOrderPrint.DbEntity.Bill_order SaveOrderDetail(jalrero.ELMDDOrderPrint.DbEntity.Bill_order billOrder);
        IList<jalrero.ELMDDOrderPrint.DbEntity.Bill_order> GetOrderByLogisticNo(string logisticNo);
        bool SaveProductShortName(jalrero.ELMDDOrderPrint.DbEntity.Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(jalrero.ELMDDOrderPrint.DbEntity.Bill_orderProduct product);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(OrderListSearchConditionEntity orderListSearchCondition);
        int GetTotalPageCount(OrderListSearchConditionEntity orderListSearchCondition, out int orderCount);
        int UpdateBillOrder(IList<Bill_order> orderList);
        IList<jalrero.ELMDDOrderPrint.DbEntity.Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<jalrero.ELMDDOrderPrint.DbEntity.Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<jalrero.ELMDDOrderPrint.DbEntity.Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetDeliveryState(IList<int> orderIdList, bool isDelivery);
        jalrero.ELMDDOrderPrint.DbEntity.Bill_order GetOrder(int id);
        void SaveOrder(jalrero.ELMDDOrderPrint.DbEntity.Bill_order bill_order);
        IList<jalrero.ELMDDOrderPrint.DbEntity.Bill_order> GetOrdersByState();
        IList<jalrero.ELMDDOrderPrint.DbEntity.Bill_order> GetOrdersByPageCondition(string printTime, string printIndex);
        Bill_order GetBillOrderById(int orderId);
        OrderGridColumnAndDataEntity GetUniteBillorderList(int shopId);
        IList<Bill_order> GetOrderListByIds(IList<int> ids);
        IList<Bill_order> GetAfterSaleOrders(IList<Bill_order> orderList);
        void GetBillOrderHistoryCount(ref int totalCount, ref int monthCount);
        void DelOrder();
        IList<string> GetDeliveryOrdersExpressCheck();
        List<Bean> GetCompanyIds();
        DataTable GetDistrictIdAndCompanyId();
        DataTable GetOrderInfo();
        void UpdateOrderCompanyId(int companyId, string orderCode);
    }
}
