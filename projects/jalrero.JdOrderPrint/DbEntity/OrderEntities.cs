// Rows of the JD order tool's database (DB/nsdata.sdf) that its files read and write and no part holds for it, written from their callers (the columns they name only).
using System;
using Renrafen.CommonUtil;

namespace jalrero.JdOrderPrint.DbEntity
{
    /// <summary>Row of "bill_order": an order downloaded from JD.</summary>
    public partial class Bill_order : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_order");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Buyercustom1
        {
            get { return DataConvert.ToString(this.entityCus["buyercustom1"]); }
            set { this.entityCus["buyercustom1"] = value; }
        }

        public string Buyercustom2
        {
            get { return DataConvert.ToString(this.entityCus["buyercustom2"]); }
            set { this.entityCus["buyercustom2"] = value; }
        }

        public string Buyercustom3
        {
            get { return DataConvert.ToString(this.entityCus["buyercustom3"]); }
            set { this.entityCus["buyercustom3"] = value; }
        }

        public string Buyeremail
        {
            get { return DataConvert.ToString(this.entityCus["buyeremail"]); }
            set { this.entityCus["buyeremail"] = value; }
        }

        public string Buyermessage
        {
            get { return DataConvert.ToString(this.entityCus["buyermessage"]); }
            set { this.entityCus["buyermessage"] = value; }
        }

        public string Buyernick
        {
            get { return DataConvert.ToString(this.entityCus["buyernick"]); }
            set { this.entityCus["buyernick"] = value; }
        }

        public string Buyerphone
        {
            get { return DataConvert.ToString(this.entityCus["buyerphone"]); }
            set { this.entityCus["buyerphone"] = value; }
        }

        public string Buyerselectedinvoicecategory
        {
            get { return DataConvert.ToString(this.entityCus["buyerselectedinvoicecategory"]); }
            set { this.entityCus["buyerselectedinvoicecategory"] = value; }
        }

        public DateTime Deliverytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["deliverytime"]); }
            set { this.entityCus["deliverytime"] = value; }
        }

        public string DesenMobile
        {
            get { return DataConvert.ToString(this.entityCus["desenMobile"]); }
            set { this.entityCus["desenMobile"] = value; }
        }

        public string DesenTelephone
        {
            get { return DataConvert.ToString(this.entityCus["desenTelephone"]); }
            set { this.entityCus["desenTelephone"] = value; }
        }

        public string Invoiceinformation
        {
            get { return DataConvert.ToString(this.entityCus["invoiceinformation"]); }
            set { this.entityCus["invoiceinformation"] = value; }
        }

        public string Invoicename
        {
            get { return DataConvert.ToString(this.entityCus["invoicename"]); }
            set { this.entityCus["invoicename"] = value; }
        }

        public string Invoicerequirement
        {
            get { return DataConvert.ToString(this.entityCus["invoicerequirement"]); }
            set { this.entityCus["invoicerequirement"] = value; }
        }

        public bool IsDecrypt
        {
            get { return DataConvert.ToBoolean(this.entityCus["IsDecrypt"]); }
            set { this.entityCus["IsDecrypt"] = value; }
        }

        public int IsInvoicePrinted
        {
            get { return DataConvert.ToInt(this.entityCus["isInvoicePrinted"]); }
            set { this.entityCus["isInvoicePrinted"] = value; }
        }

        public int Isdelete
        {
            get { return DataConvert.ToInt(this.entityCus["isdelete"]); }
            set { this.entityCus["isdelete"] = value; }
        }

        public int Isdeliveryprinted
        {
            get { return DataConvert.ToInt(this.entityCus["isdeliveryprinted"]); }
            set { this.entityCus["isdeliveryprinted"] = value; }
        }

        public int Islogisticsprinted
        {
            get { return DataConvert.ToInt(this.entityCus["islogisticsprinted"]); }
            set { this.entityCus["islogisticsprinted"] = value; }
        }

        public string Logisticscompany
        {
            get { return DataConvert.ToString(this.entityCus["logisticscompany"]); }
            set { this.entityCus["logisticscompany"] = value; }
        }

        public int Logisticscompanyid
        {
            get { return DataConvert.ToInt(this.entityCus["logisticscompanyid"]); }
            set { this.entityCus["logisticscompanyid"] = value; }
        }

        public string Logisticsno
        {
            get { return DataConvert.ToString(this.entityCus["logisticsNo"]); }
            set { this.entityCus["logisticsNo"] = value; }
        }

        public int Logisticsprinttmpid
        {
            get { return DataConvert.ToInt(this.entityCus["logisticsprinttmpid"]); }
            set { this.entityCus["logisticsprinttmpid"] = value; }
        }

        public string Logisticsprinttmpname
        {
            get { return DataConvert.ToString(this.entityCus["logisticsprinttmpname"]); }
            set { this.entityCus["logisticsprinttmpname"] = value; }
        }

        public string Ordercode
        {
            get { return DataConvert.ToString(this.entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
        }

        public string Orderremark
        {
            get { return DataConvert.ToString(this.entityCus["orderremark"]); }
            set { this.entityCus["orderremark"] = value; }
        }

        public int Orderremarkflag
        {
            get { return DataConvert.ToInt(this.entityCus["orderremarkflag"]); }
            set { this.entityCus["orderremarkflag"] = value; }
        }

        public string OtherCouponPrice
        {
            get { return DataConvert.ToString(this.entityCus["otherCouponPrice"]); }
            set { this.entityCus["otherCouponPrice"] = value; }
        }

        public string Payacounttype
        {
            get { return DataConvert.ToString(this.entityCus["payacounttype"]); }
            set { this.entityCus["payacounttype"] = value; }
        }

        public decimal Payment
        {
            get { return DataConvert.ToDecimal(this.entityCus["payment"]); }
            set { this.entityCus["payment"] = value; }
        }

        public DateTime Paytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["paytime"]); }
            set { this.entityCus["paytime"] = value; }
        }

        public decimal Postfee
        {
            get { return DataConvert.ToDecimal(this.entityCus["postfee"]); }
            set { this.entityCus["postfee"] = value; }
        }

        public string Receiverdistrict
        {
            get { return DataConvert.ToString(this.entityCus["receiverdistrict"]); }
            set { this.entityCus["receiverdistrict"] = value; }
        }

        public int Receiverdistrictid
        {
            get { return DataConvert.ToInt(this.entityCus["receiverdistrictid"]); }
            set { this.entityCus["receiverdistrictid"] = value; }
        }

        public string Receivermobile
        {
            get { return DataConvert.ToString(this.entityCus["receivermobile"]); }
            set { this.entityCus["receivermobile"] = value; }
        }

        public string Receivername
        {
            get { return DataConvert.ToString(this.entityCus["receivername"]); }
            set { this.entityCus["receivername"] = value; }
        }

        public string Receiverphone
        {
            get { return DataConvert.ToString(this.entityCus["receiverphone"]); }
            set { this.entityCus["receiverphone"] = value; }
        }

        public string Receiverstreetaddress
        {
            get { return DataConvert.ToString(this.entityCus["receiverstreetaddress"]); }
            set { this.entityCus["receiverstreetaddress"] = value; }
        }

        public string Receiverzip
        {
            get { return DataConvert.ToString(this.entityCus["receiverzip"]); }
            set { this.entityCus["receiverzip"] = value; }
        }

        public string Sellercompany
        {
            get { return DataConvert.ToString(this.entityCus["sellercompany"]); }
            set { this.entityCus["sellercompany"] = value; }
        }

        public int Shippingtype
        {
            get { return DataConvert.ToInt(this.entityCus["shippingtype"]); }
            set { this.entityCus["shippingtype"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        public int State
        {
            get { return DataConvert.ToInt(this.entityCus["state"]); }
            set { this.entityCus["state"] = value; }
        }

        public string Tradecode
        {
            get { return DataConvert.ToString(this.entityCus["tradecode"]); }
            set { this.entityCus["tradecode"] = value; }
        }

        public DateTime Tradetime
        {
            get { return DataConvert.ToDateTime(this.entityCus["tradetime"]); }
            set { this.entityCus["tradetime"] = value; }
        }

        public int BfDeliGoodGlag
        {
            get { return DataConvert.ToInt(this.entityCus["bfDeliGoodGlag"]); }
            set { this.entityCus["bfDeliGoodGlag"] = value; }
        }

        public int Billtype
        {
            get { return DataConvert.ToInt(this.entityCus["billtype"]); }
            set { this.entityCus["billtype"] = value; }
        }

        public string Buyeraccount
        {
            get { return DataConvert.ToString(this.entityCus["buyeraccount"]); }
            set { this.entityCus["buyeraccount"] = value; }
        }

        public int Buyerimtype
        {
            get { return DataConvert.ToInt(this.entityCus["buyerimtype"]); }
            set { this.entityCus["buyerimtype"] = value; }
        }

        public string Buyername
        {
            get { return DataConvert.ToString(this.entityCus["buyername"]); }
            set { this.entityCus["buyername"] = value; }
        }

        public string Cky2Name
        {
            get { return DataConvert.ToString(this.entityCus["cky2Name"]); }
            set { this.entityCus["cky2Name"] = value; }
        }

        public DateTime CodTimeName
        {
            get { return DataConvert.ToDateTime(this.entityCus["codTimeName"]); }
            set { this.entityCus["codTimeName"] = value; }
        }

        public decimal CouponPrice
        {
            get { return DataConvert.ToDecimal(this.entityCus["couponPrice"]); }
            set { this.entityCus["couponPrice"] = value; }
        }

        public string DealType
        {
            get { return DataConvert.ToString(this.entityCus["dealtype"]); }
            set { this.entityCus["dealtype"] = value; }
        }

        public string DeliveryType
        {
            get { return DataConvert.ToString(this.entityCus["deliveryType"]); }
            set { this.entityCus["deliveryType"] = value; }
        }

        public decimal Servicepayment
        {
            get { return DataConvert.ToDecimal(this.entityCus["servicepayment"]); }
            set { this.entityCus["servicepayment"] = value; }
        }

        public decimal Discountfee
        {
            get { return DataConvert.ToDecimal(this.entityCus["discountfee"]); }
            set { this.entityCus["discountfee"] = value; }
        }

        public string Deliveryaddress
        {
            get { return DataConvert.ToString(this.entityCus["deliveryaddress"]); }
            set { this.entityCus["deliveryaddress"] = value; }
        }

        public int Deliveryaddressid
        {
            get { return DataConvert.ToInt(this.entityCus["deliveryaddressid"]); }
            set { this.entityCus["deliveryaddressid"] = value; }
        }

        public DateTime Downloadtime
        {
            get { return DataConvert.ToDateTime(this.entityCus["downloadtime"]); }
            set { this.entityCus["downloadtime"] = value; }
        }

        public string Generade
        {
            get { return DataConvert.ToString(this.entityCus["generade"]); }
            set { this.entityCus["generade"] = value; }
        }

        public string LogisticsCodeHistory
        {
            get { return DataConvert.ToString(this.entityCus["logisticsCodeHistory"]); }
            set { this.entityCus["logisticsCodeHistory"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public int Nums
        {
            get { return DataConvert.ToInt(this.entityCus["nums"]); }
            set { this.entityCus["nums"] = value; }
        }

        public int OrderLevelType
        {
            get { return DataConvert.ToInt(this.entityCus["orderLevelType"]); }
            set { this.entityCus["orderLevelType"] = value; }
        }

        public int OrderType
        {
            get { return DataConvert.ToInt(this.entityCus["orderType"]); }
            set { this.entityCus["orderType"] = value; }
        }

        public string OrderTypeName
        {
            get { return DataConvert.ToString(this.entityCus["orderTypeName"]); }
            set { this.entityCus["orderTypeName"] = value; }
        }

        public DateTime OutBoundDate
        {
            get { return DataConvert.ToDateTime(this.entityCus["outBoundDate"]); }
            set { this.entityCus["outBoundDate"] = value; }
        }

        public string Outercode
        {
            get { return DataConvert.ToString(this.entityCus["outercode"]); }
            set { this.entityCus["outercode"] = value; }
        }

        public int PackageNum
        {
            get { return DataConvert.ToInt(this.entityCus["packageNum"]); }
            set { this.entityCus["packageNum"] = value; }
        }

        public string ParentOrderId
        {
            get { return DataConvert.ToString(this.entityCus["parentOrderId"]); }
            set { this.entityCus["parentOrderId"] = value; }
        }

        public string Partner
        {
            get { return DataConvert.ToString(this.entityCus["partner"]); }
            set { this.entityCus["partner"] = value; }
        }

        public string Payacount
        {
            get { return DataConvert.ToString(this.entityCus["payacount"]); }
            set { this.entityCus["payacount"] = value; }
        }

        public int PickUpSignType
        {
            get { return DataConvert.ToInt(this.entityCus["pickUpSignType"]); }
            set { this.entityCus["pickUpSignType"] = value; }
        }

        public string ProductSellPropertys
        {
            get { return DataConvert.ToString(this.entityCus["productsellpropertys"]); }
            set { this.entityCus["productsellpropertys"] = value; }
        }

        public string Productname
        {
            get { return DataConvert.ToString(this.entityCus["productname"]); }
            set { this.entityCus["productname"] = value; }
        }

        public int Receivercityid
        {
            get { return DataConvert.ToInt(this.entityCus["receivercityid"]); }
            set { this.entityCus["receivercityid"] = value; }
        }

        public int Receiverprovinceid
        {
            get { return DataConvert.ToInt(this.entityCus["receiverprovinceid"]); }
            set { this.entityCus["receiverprovinceid"] = value; }
        }

        public string SortingCode
        {
            get { return DataConvert.ToString(this.entityCus["sortingCode"]); }
            set { this.entityCus["sortingCode"] = value; }
        }

        public decimal Totalfee
        {
            get { return DataConvert.ToDecimal(this.entityCus["totalfee"]); }
            set { this.entityCus["totalfee"] = value; }
        }

        public string VenderId
        {
            get { return DataConvert.ToString(this.entityCus["venderId"]); }
            set { this.entityCus["venderId"] = value; }
        }

        public string invoiceCode
        {
            get { return DataConvert.ToString(this.entityCus["invoiceCode"]); }
            set { this.entityCus["invoiceCode"] = value; }
        }

        public DateTime Logisticsprinttime
        {
            get { return DataConvert.ToDateTime(this.entityCus["logisticsprinttime"]); }
            set { this.entityCus["logisticsprinttime"] = value; }
        }

        public int PrintCount
        {
            get { return DataConvert.ToInt(this.entityCus["printcount"]); }
            set { this.entityCus["printcount"] = value; }
        }

        public int Logisticstype
        {
            get { return DataConvert.ToInt(this.entityCus["logisticstype"]); }
            set { this.entityCus["logisticstype"] = value; }
        }

        public int IsBillOfLoadingPrinted
        {
            get { return DataConvert.ToInt(this.entityCus["isBillOfLoadingPrinted"]); }
            set { this.entityCus["isBillOfLoadingPrinted"] = value; }
        }

        public DateTime Receipttime
        {
            get { return DataConvert.ToDateTime(this.entityCus["receipttime"]); }
            set { this.entityCus["receipttime"] = value; }
        }

        public int PrintedShopId
        {
            get { return DataConvert.ToInt(this.entityCus["printedShopId"]); }
            set { this.entityCus["printedShopId"] = value; }
        }

        public DateTime Deliveryprinttime
        {
            get { return DataConvert.ToDateTime(this.entityCus["deliveryprinttime"]); }
            set { this.entityCus["deliveryprinttime"] = value; }
        }

        public string PrintBatchTime
        {
            get { return DataConvert.ToString(this.entityCus["printBatchTime"]); }
            set { this.entityCus["printBatchTime"] = value; }
        }

        public string Deliveryprintno
        {
            get { return DataConvert.ToString(this.entityCus["deliveryprintno"]); }
            set { this.entityCus["deliveryprintno"] = value; }
        }

        public string Buyeraddress
        {
            get { return DataConvert.ToString(this.entityCus["buyeraddress"]); }
            set { this.entityCus["buyeraddress"] = value; }
        }

        public string ShortAddress
        {
            get { return DataConvert.ToString(this.entityCus["shortAddress"]); }
            set { this.entityCus["shortAddress"] = value; }
        }

        public string Salercustom1
        {
            get { return DataConvert.ToString(this.entityCus["salercustom1"]); }
            set { this.entityCus["salercustom1"] = value; }
        }

        public int Refundstate
        {
            get { return DataConvert.ToInt(this.entityCus["refundstate"]); }
            set { this.entityCus["refundstate"] = value; }
        }

        public string Logisticsprinter
        {
            get { return DataConvert.ToString(this.entityCus["logisticsprinter"]); }
            set { this.entityCus["logisticsprinter"] = value; }
        }

        public string KcSaleCheckCode
        {
            get { return DataConvert.ToString(this.entityCus["kcSaleCheckCode"]); }
            set { this.entityCus["kcSaleCheckCode"] = value; }
        }

        public int Appraisestate
        {
            get { return DataConvert.ToInt(this.entityCus["appraisestate"]); }
            set { this.entityCus["appraisestate"] = value; }
        }

        public string KcSaleCheckInCode
        {
            get { return DataConvert.ToString(this.entityCus["kcSaleCheckInCode"]); }
            set { this.entityCus["kcSaleCheckInCode"] = value; }
        }

        public bool IsCaiNiaoPrint
        {
            get { return DataConvert.ToBoolean(this.entityCus["IsCaiNiaoPrint"]); }
            set { this.entityCus["IsCaiNiaoPrint"] = value; }
        }
    }

    /// <summary>Row of "bill_orderProduct": one product line of an order.</summary>
    public class Bill_orderProduct : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_orderProduct");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        /// <summary>The product's state as the express-slip print reads it (4: closed, left off the slip); held in memory, no column.</summary>
        public int Productstate
        {
            get { return DataConvert.ToInt(this.entityCus["productstate"]); }
            set { this.entityCus["productstate"] = value; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Refundstate
        {
            get { return DataConvert.ToInt(this.entityCus["refundstate"]); }
            set { this.entityCus["refundstate"] = value; }
        }

        /// <summary>提货单：合并的同款商品所属订单的 id（逗号分隔）</summary>
        public string Ids
        {
            get { return DataConvert.ToString(this.entityCus["ids"]); }
            set { this.entityCus["ids"] = value; }
        }

        public decimal Adjustfee
        {
            get { return DataConvert.ToDecimal(this.entityCus["adjustfee"]); }
            set { this.entityCus["adjustfee"] = value; }
        }

        public int Bill_order_id
        {
            get { return DataConvert.ToInt(this.entityCus["bill_order_id"]); }
            set { this.entityCus["bill_order_id"] = value; }
        }

        public int Nums
        {
            get { return DataConvert.ToInt(this.entityCus["nums"]); }
            set { this.entityCus["nums"] = value; }
        }

        public string Outercode
        {
            get { return DataConvert.ToString(this.entityCus["outercode"]); }
            set { this.entityCus["outercode"] = value; }
        }

        public decimal Price
        {
            get { return DataConvert.ToDecimal(this.entityCus["price"]); }
            set { this.entityCus["price"] = value; }
        }

        public string Productname
        {
            get { return DataConvert.ToString(this.entityCus["productname"]); }
            set { this.entityCus["productname"] = value; }
        }

        public string Productsellproperty
        {
            get { return DataConvert.ToString(this.entityCus["productsellproperty"]); }
            set { this.entityCus["productsellproperty"] = value; }
        }

        public string Shorttitle
        {
            get { return DataConvert.ToString(this.entityCus["shorttitle"]); }
            set { this.entityCus["shorttitle"] = value; }
        }

        public string Skuonlinekey
        {
            get { return DataConvert.ToString(this.entityCus["skuonlinekey"]); }
            set { this.entityCus["skuonlinekey"] = value; }
        }

        public string Skuoutercode
        {
            get { return DataConvert.ToString(this.entityCus["skuoutercode"]); }
            set { this.entityCus["skuoutercode"] = value; }
        }

        public string Weight
        {
            get { return DataConvert.ToString(this.entityCus["weight"]); }
            set { this.entityCus["weight"] = value; }
        }

        public string Ordercode
        {
            get { return DataConvert.ToString(this.entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
        }

        public string Photo
        {
            get { return DataConvert.ToString(this.entityCus["photo"]); }
            set { this.entityCus["photo"] = value; }
        }

        public string Productonlinekey
        {
            get { return DataConvert.ToString(this.entityCus["productonlinekey"]); }
            set { this.entityCus["productonlinekey"] = value; }
        }

        public decimal Totalprice
        {
            get { return DataConvert.ToDecimal(this.entityCus["totalprice"]); }
            set { this.entityCus["totalprice"] = value; }
        }

        public int ShopId
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        public string Logisticsno
        {
            get { return DataConvert.ToString(this.entityCus["logisticsno"]); }
            set { this.entityCus["logisticsno"] = value; }
        }

        public string Logisticscompanyid
        {
            get { return DataConvert.ToString(this.entityCus["logisticscompanyid"]); }
            set { this.entityCus["logisticscompanyid"] = value; }
        }

        public string Logisticscompany
        {
            get { return DataConvert.ToString(this.entityCus["logisticscompany"]); }
            set { this.entityCus["logisticscompany"] = value; }
        }

        public int SplitNums
        {
            get { return DataConvert.ToInt(this.entityCus["splitNums"]); }
            set { this.entityCus["splitNums"] = value; }
        }

        public string SplitDesc
        {
            get { return DataConvert.ToString(this.entityCus["splitDesc"]); }
            set { this.entityCus["splitDesc"] = value; }
        }
    }

    /// <summary>Row of "bill_gridColumn": a column of a grid.</summary>
    public class Bill_gridColumn : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_gridColumn");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Columncode
        {
            get { return DataConvert.ToString(this.entityCus["columncode"]); }
            set { this.entityCus["columncode"] = value; }
        }

        public string Columnname
        {
            get { return DataConvert.ToString(this.entityCus["columnname"]); }
            set { this.entityCus["columnname"] = value; }
        }

        public string Gridcode
        {
            get { return DataConvert.ToString(this.entityCus["gridcode"]); }
            set { this.entityCus["gridcode"] = value; }
        }

        public string Gridname
        {
            get { return DataConvert.ToString(this.entityCus["gridname"]); }
            set { this.entityCus["gridname"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public int Sortindex
        {
            get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
            set { this.entityCus["sortindex"] = value; }
        }
    }

    /// <summary>Row of "bill_grid": one of the order list's grids (所有, 待发货, 已发货), whose columns 列表显示设置 sets.</summary>
    public class Bill_grid : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_grid");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Gridname
        {
            get { return DataConvert.ToString(this.entityCus["gridname"]); }
            set { this.entityCus["gridname"] = value; }
        }

        public string Gridcode
        {
            get { return DataConvert.ToString(this.entityCus["gridcode"]); }
            set { this.entityCus["gridcode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }

    /// <summary>Row of "bill_column": a column setting.</summary>
    public class Bill_column : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_column");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public int Width
        {
            get { return DataConvert.ToInt(this.entityCus["width"]); }
            set { this.entityCus["width"] = value; }
        }

        public string Columnname
        {
            get { return DataConvert.ToString(this.entityCus["columnname"]); }
            set { this.entityCus["columnname"] = value; }
        }

        public string Columncode
        {
            get { return DataConvert.ToString(this.entityCus["columncode"]); }
            set { this.entityCus["columncode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }

    /// <summary>Row of "bill_itemShortName": the short name of an item.</summary>
    public class Bill_itemShortName : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_itemShortName");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Code
        {
            get { return DataConvert.ToString(this.entityCus["code"]); }
            set { this.entityCus["code"] = value; }
        }

        public string Itemname
        {
            get { return DataConvert.ToString(this.entityCus["itemname"]); }
            set { this.entityCus["itemname"] = value; }
        }

        public string Itemshortname
        {
            get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
            set { this.entityCus["itemshortname"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public string Onlinekey
        {
            get { return DataConvert.ToString(this.entityCus["onlinekey"]); }
            set { this.entityCus["onlinekey"] = value; }
        }

        public string SkuId
        {
            get { return DataConvert.ToString(this.entityCus["skuId"]); }
            set { this.entityCus["skuId"] = value; }
        }

        public string Weight
        {
            get { return DataConvert.ToString(this.entityCus["weight"]); }
            set { this.entityCus["weight"] = value; }
        }

        public int Shopid
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }
    }

    /// <summary>Row of "bill_skuShortName": the short name of a SKU.</summary>
    public class Bill_skuShortName : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_skuShortName");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string Code
        {
            get { return DataConvert.ToString(this.entityCus["code"]); }
            set { this.entityCus["code"] = value; }
        }

        public string ItemShortName
        {
            get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
            set { this.entityCus["itemshortname"] = value; }
        }

        public string Itemname
        {
            get { return DataConvert.ToString(this.entityCus["itemname"]); }
            set { this.entityCus["itemname"] = value; }
        }

        public DateTime ModifyTime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }

        public string SkuId
        {
            get { return DataConvert.ToString(this.entityCus["skuId"]); }
            set { this.entityCus["skuId"] = value; }
        }

        public int ShopId
        {
            get { return DataConvert.ToInt(this.entityCus["shopId"]); }
            set { this.entityCus["shopId"] = value; }
        }

        public string OnlineKey
        {
            get { return DataConvert.ToString(this.entityCus["onlineKey"]); }
            set { this.entityCus["onlineKey"] = value; }
        }

        public string ItemSpecName
        {
            get { return DataConvert.ToString(this.entityCus["itemSpecName"]); }
            set { this.entityCus["itemSpecName"] = value; }
        }

        public string Weight
        {
            get { return DataConvert.ToString(this.entityCus["weight"]); }
            set { this.entityCus["weight"] = value; }
        }
    }

    /// <summary>Row of "bill_exportField": a field that the order export can write.</summary>
    public class Bill_exportField : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_exportField");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public bool Canexport
        {
            get { return DataConvert.ToBoolean(this.entityCus["canexport"]); }
            set { this.entityCus["canexport"] = value; }
        }

        public string Fieldname
        {
            get { return DataConvert.ToString(this.entityCus["fieldname"]); }
            set { this.entityCus["fieldname"] = value; }
        }

        public int Sortindex
        {
            get { return DataConvert.ToInt(this.entityCus["sortindex"]); }
            set { this.entityCus["sortindex"] = value; }
        }

        public string Fieldcode
        {
            get { return DataConvert.ToString(this.entityCus["fieldcode"]); }
            set { this.entityCus["fieldcode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }

    /// <summary>Row of "bill_LogisticsNoCount": a count of waybill numbers.</summary>
    public class Bill_LogisticsNoCount : BaseEntity
    {
        private EntityCustom entityCus = new EntityCustom("bill_LogisticsNoCount");

        public override EntityCustom EntityCustom
        {
            get { return this.entityCus; }
        }

        public int Id
        {
            get { return DataConvert.ToInt(this.entityCus["id"]); }
            set { this.entityCus["id"] = value; }
        }

        public string LogisticsNo
        {
            get { return DataConvert.ToString(this.entityCus["logisticsNo"]); }
            set { this.entityCus["logisticsNo"] = value; }
        }

        public string OrderCode
        {
            get { return DataConvert.ToString(this.entityCus["orderCode"]); }
            set { this.entityCus["orderCode"] = value; }
        }

        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
            set { this.entityCus["modifytime"] = value; }
        }
    }
}
