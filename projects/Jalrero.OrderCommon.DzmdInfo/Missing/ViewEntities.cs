// View entities of the e-waybill module that part 140's files use and no part holds, written from their callers.
using System;
using System.Collections.Generic;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;

namespace Jalrero.OrderCommon.DzmdInfo.Common
{
    /// <summary>
    /// A courier account kept in the user settings (AppConfig/kdInfo: &lt;cpCode&gt;Account, Password, SendSite, MonthCode).
    /// </summary>
    public class KdAccountEntity
    {
        public string Name { get; set; }

        public string Pwd { get; set; }

        public string SendSite { get; set; }

        public string MonthCode { get; set; }
    }

    /// <summary>
    /// The sender of an e-waybill request (PrintCommonPresenter.GetDeleveryDetail).
    /// </summary>
    public class DeliveryDetail : DeliveryDetailViewEntity
    {
    }

    /// <summary>
    /// The receiver of an e-waybill request (PrintCommonPresenter.GetReceiverDetail).
    /// </summary>
    public class ReceiverDetail
    {
        public string OrderReceivername { get; set; }

        public string ConsigneePhone { get; set; }

        public string Province { get; set; }

        public string City { get; set; }

        public string Area { get; set; }

        public string OrderReceiverstreetaddress { get; set; }
    }

    /// <summary>
    /// One district of a ship-sorting row (bill_shipSorting: province, city, area, districtid).
    /// </summary>
    public class DistrictEntity
    {
        public string province { get; set; }

        public string city { get; set; }

        public string area { get; set; }

        public int districtId { get; set; }
    }

    /// <summary>
    /// Order data as PrintCommonPresenter.GetOrderInfo copies it from Bill_orders.
    /// </summary>
    public class OrderInfo
    {
        public int id { get; set; }
        public int billType { get; set; }
        public int shopId { get; set; }
        public string SplitOrderCode { get; set; }
        public String orderCode { get; set; }
        public int state { get; set; }
        public String productName { get; set; }
        public String buyerAccount { get; set; }
        public String buyerNick { get; set; }
        public String buyerName { get; set; }
        public String buyerAddress { get; set; }
        public String buyerPhone { get; set; }
        public String buyerIMAccount { get; set; }
        public String buyerMessage { get; set; }
        public int shippingType { get; set; }
        public decimal postFee { get; set; }
        public decimal totalFee { get; set; }
        public decimal payment { get; set; }
        public String payAcountType { get; set; }
        public String payAcount { get; set; }
        public String tradeCode { get; set; }
        public String receiverName { get; set; }
        public String receiverDistrict { get; set; }
        public int receiverDistrictID { get; set; }
        public String receiverStreetAddress { get; set; }
        public String receiverZip { get; set; }
        public String receiverPhone { get; set; }
        public String receiverMobile { get; set; }
        public int logisticsType { get; set; }
        public String logisticsCompany { get; set; }
        public int logisticsCompanyId { get; set; }
        public String logisticsNo { get; set; }
        public String deliveryAddress { get; set; }
        public int deliveryAddressId { get; set; }
        public String logisticsPickupAddress { get; set; }
        public int logisticsPickupAddressId { get; set; }
        public int appraiseState { get; set; }
        public int complainState { get; set; }
        public int orderRemarkFlag { get; set; }
        public String orderRemark { get; set; }
        public int isDelete { get; set; }
        public String detailUrl { get; set; }
        public String buyerCustom1 { get; set; }
        public String buyerCustom2 { get; set; }
        public String buyerCustom3 { get; set; }
        public String salerCustom1 { get; set; }
        public String salerCustom2 { get; set; }
        public String salerCustom3 { get; set; }
        public int isDeliveryPrinted { get; set; }
        public String sellerCompany { get; set; }
        public String deliveryPrintNo { get; set; }
        public decimal servicePayment { get; set; }
        public decimal discountFee { get; set; }
        public String invoiceName { get; set; }
        public int isLogisticsPrinted { get; set; }
        public String invoiceRequirement { get; set; }
        public String buyerSelectedInvoiceCategory { get; set; }
        public String invoiceInformation { get; set; }
        public int refundState { get; set; }
        public String refundRemark { get; set; }
        public String logisticsPrinter { get; set; }
        public int logisticsPrintTmpId { get; set; }
        public String logisticsPrintTmpName { get; set; }
        public int arriveDays { get; set; }
        public int nums { get; set; }
        public String outerCode { get; set; }
        public string kcSaleCheckCode { get; set; }
        public string kcSaleCheckInCode { get; set; }
        public String dealType { get; set; }
        public String qrCodeUrl { get; set; }
        public String ppCod { get; set; }
        public int isBillOfLoadingPrinted { get; set; }
        public int isTmcMessageProduceOk { get; set; }
        public string shortAddress { get; set; }
        public int printedShopId { get; set; }
        public int isPackage { get; set; }
        public string productSellPropertys { get; set; }
        public int printPageIndex { get; set; }
        public string printBatchTime { get; set; }
        public decimal weight { get; set; }
        public long TradeTime { get; set; }
        public long payTime { get; set; }
        public long deliveryTime { get; set; }
        public long expectedArriveTime { get; set; }
        public long receiptTime { get; set; }
        public long modifyTime { get; set; }
        public long logisticsPrintTime { get; set; }
        public long deliveryPrintTime { get; set; }
        public long refundTime { get; set; }
        public long downloadTime { get; set; }
    }

    /// <summary>
    /// Product data as PrintCommonPresenter.GetProductInfo copies it from Bill_product.
    /// </summary>
    public class ProductInfo
    {
        public int Nums { get; set; }

        public string Photo { get; set; }

        public string OuterCode { get; set; }

        public decimal Price { get; set; }

        public string ProductSellProperty { get; set; }

        public string ShortTitle { get; set; }

        public decimal TotalPrice { get; set; }

        public string Weight { get; set; }

        public string ProductName { get; set; }
    }
    /// <summary>
    /// One print batch of an e-waybill run (KdnWaybillCodeGetPresenter, WdWaybillCodeGetPresenter): its orders, the run's options,
    /// and the courier account the numbers are taken with.
    /// </summary>
    public class PrintWDEntity
    {
        public IList<Bill_orders> BillOrderList { get; set; }

        public bool IsUnite { get; set; }

        public bool IsLogisticsAndDelivery { get; set; }

        public int SysId { get; set; }

        public bool IsView { get; set; }

        public bool isSplit { get; set; }

        public Dictionary<string, bool> PrintDic { get; set; }

        public int SplitNums { get; set; }

        public KdAccountEntity KdEntity { get; set; }

        public string KdName { get; set; }

        public string KdAccount { get; set; }

        public string KdPassword { get; set; }

        public string KdCustomercode { get; set; }
    }
    /// <summary>
    /// The sender address of a shared cainiao e-waybill branch (CNWaybillCodeGetPresenter.CNShareWaybillPrintCheck).
    /// </summary>
    public class CNWaybillDelivery
    {
        public string province { get; set; }

        public string city { get; set; }

        public string district { get; set; }

        public string streetaddress { get; set; }
    }
}

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    /// <summary>
    /// The sender's address as an e-waybill request sends it.
    /// </summary>
    public class DeliveryDetailViewEntity
    {
        public string DeliveryProvince { get; set; }

        public string DeliveryCity { get; set; }

        public string DeliveryDistrict { get; set; }

        public string DeliveryStreetaddress { get; set; }

        public string DeliveryContact { get; set; }

        public string DeleveryPhone { get; set; }
    }

    /// <summary>
    /// One branch account of a courier's e-waybill subscription as the available-number view (CanDzmdManage) lists it: the shop,
    /// the branch, its numbers left and used, and its sender address.
    /// </summary>
    public class DzmdEntity
    {
        public string ShopName { get; set; }

        public string BranchCode { get; set; }

        public string BranchName { get; set; }

        public long Quantity { get; set; }

        public long AllocatedQuantity { get; set; }

        public long CancelQuantity { get; set; }

        public long PrintQuantity { get; set; }

        public string Address { get; set; }
    }

    /// <summary>
    /// The parameters of one order's cainiao e-waybill request as CNWaybillCodeGetPresenter gathers them: receiver address and phone,
    /// sender phone and address, order channel and codes (JSON list), item name, courier and product type, shop and subscriber.
    /// </summary>
    public class OrderParasViewEntity
    {
        public string Province { get; set; }

        public string City { get; set; }

        public string Area { get; set; }

        public string Town { get; set; }

        public string SourceFrom { get; set; }

        public string ConsigneePhone { get; set; }

        public string SendPhone { get; set; }

        public string Codes { get; set; }

        public string ItemName { get; set; }

        public string CpCode { get; set; }

        public string Producttype { get; set; }

        public string SellShopName { get; set; }

        public Bill_delivery DeliveryAddress { get; set; }

        public string User_id { get; set; }
    }
}

namespace Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity
{
    using WaybillApplySubscriptionInfoDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain;
    using WaybillBranchAccountDomain = Top.Api.Response.CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain;

    /// <summary>
    /// One batch of orders that OrderPrintByCaiNiaoPresenter hands to its print thread, with the cainiao account it gets their numbers from.
    /// </summary>
    public class PrintEntity
    {
        public List<WaybillApplySubscriptionInfoDomain> SearchList { get; set; }

        public WaybillBranchAccountDomain Domain { get; set; }

        public bool IsFenxiao { get; set; }

        public bool IsJoin { get; set; }

        public bool IsCaiNiaoPrint { get; set; }

        public int ShopID { get; set; }

        public IList<Bill_orders> OrderList { get; set; }

        public int SysId { get; set; }

        public string SendAddress { get; set; }

        public bool IsSplit { get; set; }

        public Dictionary<string, bool> isPrintDic { get; set; }

        public Dictionary<int, List<WaybillApplySubscriptionInfoDomain>> dicSearchList { get; set; }

        public Dictionary<int, WaybillBranchAccountDomain> dicBranchList { get; set; }
    }
}
