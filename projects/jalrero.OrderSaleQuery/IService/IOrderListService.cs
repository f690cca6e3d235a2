// IOrderListService: the interface of the order query tool's OrderListService (no part holds it), written from its implementer's public members.
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.DbEntity.ViewEntity;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.IService;

namespace jalrero.OrderSaleQuery.IService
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
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(int shopId, int orderState, int printState, string keyWord, int orderTimeValue, int sortingStyle);
        IList<Bill_order> GetOrderListColumnAndDataByHighCondition(OrderListHighSearchConditionEntity highSearchCondition);
        void AbandonOrder(IList<int> codeList);
        void RecoveryOrder(IList<int> codeList);
        IList<Bean> GetProvince(int sysId);
        IList<Bean> GetAllCityByProvinceId(int sysId, int provinceId);
        IList<Bean> GetAllDistrictByCityId(int sysId, int cityId);
        IList<DeliveryDetails> GetPackageDeliveryInfo(string logistisctNo, int shipCompanyId, ref string message);
        IList<Bill_order> GetOrderListByOrderCodes(IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(string orderCode);
        bool SetLogistiscOrDeliveryPrintState(IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        bool SetLogistiscOrDeliveryPrintState(int sysId, IList<int> orderIdList, bool isPrinted, bool isLogistisc);
        Bill_order GetOrder(int id);
        void SaveOrder(Bill_order bill_order);
        void DelOrder();
        IList<int> GetAllSysId();
        IList<Bill_order> GetBillListBy(Sys_shop shop, string buyerNick, string buyerName, string orderCode, string logicNo, string telPhone);
        OrderGridColumnAndDataEntity GetOrderListColumnAndData(IList<Bill_order> orderList);
        OrderAndProductDetailEntity GetOrderDetailInfoByOrderId(int sysId, int orderId);
        IList<Bill_order> GetOrderByLogisticNo(int sysId, string logisticNo);
        bool SaveProductShortName(int sysId, Bill_itemShortName orderProductShrtName);
        void SaveProductDetail(int sysId, Bill_orderProduct product);
        Bill_order SaveOrderDetail(int sysId, Bill_order billOrder);
        IList<Bill_order> GetOrderListByOrderCodes(int sysId, IList<string> orderCodes);
        IList<Bill_orderProduct> GetOrderProductListByOrderCode(int sysId, string orderCode);
        Bill_order GetOrderBy(int sysId, int orderId);
    }
}
